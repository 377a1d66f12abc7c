/*
 * Integration tests that load the "Floresta" scene before each test and drive it only with held
 * keys, frame runs and seeded random rolls from the Play helpers, then read back positions,
 * component fields and console output. Walking, camera follow, dialog, encounter rolls, lane
 * combat, stamina, damage, pause menu, scene reload, teleport, particle effects and camera helpers
 * each get their own test. Engine state is global, so tests run one after another, and each one
 * starts from a freshly loaded scene.
 */
using Taltalor.Kubikos;
using UnityEngine;
using Xunit;
using static Play;
using Random = UnityEngine.Random;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reloads the scene, resets timeScale and
    /// the pause flag, and runs 0.04 s before each test body.
    /// </summary>
    public GameTests() => Load();

    [Fact]
    public void Walking_moves_the_player_on_the_ground_unless_AlfaPlane_shows()
    {
        var walk = Get<PlayerController>("Player");
        Key("w", 0.4f);
        Key("d", 0.4f);
        // Holding w for 0.4 s and then d for 0.4 s is expected to leave the player at (-3.01, 0,
        // 1.01), within the default 0.01 of Near.
        Assert.Equal(new[] { -3.01f, 0, 1.01f }, Axes(At("Player")), new Near());

        // With AlfaPlane shown, the same 0.4 s of w must leave x at -3.01, so walking is blocked.
        walk.AlfaPlane.SetActive(true);
        Key("w", 0.4f);
        Assert.Equal(-3.01f, At("Player").x, 2);

        // Setting Atention shows the Interactive prompt on the next frame, and clearing it hides
        // the prompt again.
        walk.Atention = true;
        Engine.Run(0);
        Assert.True(walk.Interactive.activeSelf);
        walk.Atention = false;
        Engine.Run(0);
        Assert.False(walk.Interactive.activeSelf);
    }

    [Fact]
    public void The_camera_closes_a_fifth_of_the_gap_each_step()
    {
        // With the player at x -11.01, the camera is expected at x 2.99 after one frame and at
        // -5.01 after 2 s more, at height 4.
        GameObject.Find("Player").transform.position = new Vector3(-11.01f, 0, -0.99f);
        Engine.Run(0);
        Assert.Equal(2.99f, At("Main Camera").x, 2);
        Engine.Run(2);
        Assert.Equal(-5.01f, At("Main Camera").x, 2);
        Assert.Equal(4, At("Main Camera").y, 2);
    }

    [Fact]
    public void Space_opens_and_closes_the_dialog_only_in_range()
    {
        var walk = Get<PlayerController>("Player");
        // Space pressed out of range must not open the dialog.
        Key("space");
        Assert.Null(GameObject.Find("DialogBox"));

        // One second of w brings the player into range, so the prompt shows and space opens the
        // dialog with timeScale 0.
        Key("w", 1);
        Assert.True(walk.Interactive.activeSelf);
        Key("space");
        Assert.Equal("Cuidado com os monstros da floresta!", Get<UnityEngine.UI.Text>("DialogText").text);
        Assert.Equal(0, Time.timeScale);
        Key("space");
        Assert.Null(GameObject.Find("DialogBox"));
        Assert.Equal(1, Time.timeScale);

        // Backing off with s for 0.5 s leaves the range and hides the prompt.
        Key("s", 0.5f);
        Assert.False(walk.Interactive.activeSelf);
    }

    [Fact]
    public void A_found_encounter_opens_the_arena_and_stops_the_player()
    {
        // Roll 5 is expected to spawn the common monster, and the player must not move while the
        // arena is up.
        Encounter(5);
        Assert.NotNull(GameObject.Find("MonsterC(Clone)"));
        foreach (var shown in new[] { "Monster_C_Life", "ArenaFloresta", "AlfaPlane" })
            Assert.NotNull(GameObject.Find(shown));
        var before = At("Player");
        Key("w", 0.5f);
        Assert.Equal(before.x, At("Player").x);
    }

    [Theory]
    [InlineData(3, null)]
    [InlineData(8, "MonsterR(Clone)")]
    public void The_roll_bands_decide_the_monster(int roll, string monster)
    {
        Key("d", 1.4f);
        // The seed makes the next Random.Range(0, 11) return the given roll. The printed output
        // must begin with that number, so the roll is printed before anything else.
        Roll(11, roll, roll);
        var said = Output(() => Engine.Run(3));
        Assert.StartsWith(roll + "\n", said);
        if (monster == null)
        {
            Assert.Contains("Sem encontro!!", said);
            // A roll with no encounter prints again within the next 3.3 s.
            Assert.NotEmpty(Output(() => Engine.Run(3.3f)));
        }
        else
        {
            Engine.Run(1.5f);
            Assert.NotNull(GameObject.Find(monster));
            // The rare monster's MR_Vida slider starts at 60.
            Assert.Equal(60, Get<UnityEngine.UI.Slider>("MR_Vida").value);
        }
    }

    [Fact]
    public void Leaving_the_zone_before_the_roll_gives_no_fight()
    {
        Key("d", 1.4f);
        // Walking back out of the zone before the roll is drawn means roll 5 spawns nothing, and
        // EnemySpawn.Control is back at 1.
        Key("a", 1.4f);
        Roll(11, 5, 5);
        Engine.Run(3);
        Assert.Null(GameObject.Find("MonsterC(Clone)"));
        Assert.Equal(1, Get<CombatArea>("EnemySpawn").Control);
    }

    [Fact]
    public void The_hero_keeps_to_three_lanes_and_throws_at_the_mirrored_one()
    {
        Encounter(5);
        // Disabling the monster AI keeps its attacks from changing the hero's stamina or position
        // during the test.
        Get<MonAI_Random>("MonsterC(Clone)").enabled = false;
        Key("left");
        // One step left from the start lane reaches z 0. Three steps right stop at z 4, so extra
        // steps past the last lane are ignored.
        Assert.Equal(0, At("P1_Combat(Clone)").z);
        Key("right");
        Key("right");
        Key("right");
        Assert.Equal(4, At("P1_Combat(Clone)").z);
        Key("left");
        Key("left");
        // Throwing from z 0 is expected to cost stamina down to 60 and to burst near z 6 after 1.1
        // s, within 0.3.
        Key("space");
        Assert.Equal(60, Player.Stamina, 2);
        Engine.Run(1.1f);
        Assert.Null(GameObject.Find("Bombinha_AT(Clone)"));
        Assert.Equal(6, At("Explosao(Clone)").z, 0.3f);
    }

    [Fact]
    public void Without_stamina_moves_and_throws_are_refused_with_a_red_flash()
    {
        Encounter(5);
        Get<MonAI_Random>("MonsterC(Clone)").enabled = false;
        Engine.Run(0);
        // With negative stamina, the right move and the throw are both refused. Each refusal
        // prints a [sound] line, turns the hero red and leaves z at 0 with no bomb; the hero turns
        // white again within 0.6 s.
        Player.Stamina = -30;
        var said = Output(() => { Key("right"); Key("space"); });
        Assert.Contains("[sound] P1_Combat(Clone)", said);
        Assert.Equal(0, At("P1_Combat(Clone)").z);
        Assert.Null(GameObject.Find("Bombinha_AT(Clone)"));
        Assert.Equal(Color.red, Get<Renderer>("P1_Combat(Clone)").material.color);
        Engine.Run(0.6f);
        Assert.Equal(Color.white, Get<Renderer>("P1_Combat(Clone)").material.color);
    }

    [Fact]
    public void Stamina_regenerates_each_frame_even_when_paused_and_the_bars_follow()
    {
        Player.Stamina = 50;
        Player.Vida = 30;
        // Regeneration runs even with timeScale 0: stamina goes from 50 to 63.5 in 1 s, the bar
        // reads 63.23, and VidaBar shows health 30.
        Time.timeScale = 0;
        Engine.Run(1);
        Assert.Equal(63.5f, Player.Stamina, 2);
        Assert.Equal(63.23f, Get<UnityEngine.UI.Slider>("StaminaBar").value, 2);
        Assert.Equal(30, Get<UnityEngine.UI.Slider>("VidaBar").value);
        // From 99.9, 0.1 s more gives 100.17, so that step does not clamp stamina at 100.
        Player.Stamina = 99.9f;
        Engine.Run(0.1f);
        Assert.Equal(100.17f, Player.Stamina, 2);
    }

    [Fact]
    public void The_common_monster_bombs_the_mirrored_lane_for_40()
    {
        Encounter(5);
        // Seeds the monster's next Range(0, 4) draw to 3. After the hero steps right twice, the
        // bomb lands within 2.7 s and health drops from 100 to 60.
        Roll(4, 3, 3);
        Key("right");
        Key("right");
        Engine.Run(2.7f);
        Assert.Equal(60, Player.Vida);
    }

    [Theory]
    [InlineData(5, "MonsterC(Clone)", "Monster_C_Life", 3)]
    [InlineData(9, "MonsterR(Clone)", "Monster_R_Life", 2)]
    public void Bomb_hits_kill_a_monster_and_the_arena_closes_after(int roll, string monster, string life, int hits)
    {
        Encounter(roll);
        // The common monster carries MonAI_Random and the rare one MonAI_RandomEletricBall, so
        // when the first lookup yields null the second is used.
        var ai = (Behaviour)Get<MonAI_Random>(monster) ?? Get<MonAI_RandomEletricBall>(monster);
        ai.enabled = false;
        Key("right");
        Key("right");
        // Throws hits − 1 bombs, each given 1.5 s to land, and the monster must still be there.
        // The last throw kills it: three hits for the common monster, two for the rare one.
        for (int n = 1; n < hits; n++)
        {
            Key("space");
            Engine.Run(1.5f);
        }
        Assert.NotNull(GameObject.Find(monster));
        Key("space");
        // RunUntil stops after 1000 frames even if the monster remains, and the checks that follow
        // then fail.
        RunUntil(() => GameObject.Find(monster) == null);
        Assert.NotNull(GameObject.Find("DeathInstance(Clone)"));
        Assert.Null(GameObject.Find(life));
        // AlfaPlane is still up 2.4 s after the kill and gone 0.2 s later, along with the arena
        // and the combat hero.
        Engine.Run(2.4f);
        Assert.NotNull(GameObject.Find("AlfaPlane"));
        Engine.Run(0.2f);
        Assert.Null(GameObject.Find("AlfaPlane"));
        Assert.Null(GameObject.Find("ArenaFloresta"));
        Assert.Null(GameObject.Find("P1_Combat(Clone)"));
    }

    [Fact]
    public void The_rare_monster_balls_cost_60_and_burst()
    {
        Encounter(9);
        var ai = Get<MonAI_RandomEletricBall>("MonsterR(Clone)");
        // Seeds the rare AI's draw so that it moves to lane 2; the loop waits until its position
        // reads 2.
        Roll(5, 1, 1);
        Key("right");
        Key("right");
        RunUntil(() => ai.position == 2);
        // This second seed is for the attack draw, and the ball hit costs 60 health, leaving 40.
        Roll(5, 3, 4);
        Engine.Run(3.2f);
        Assert.Equal(40, Player.Vida);
        Assert.NotNull(GameObject.Find("EletricHit(Clone)"));
    }

    [Fact]
    public void The_rare_monster_never_attacks_from_lane_1_and_its_balls_reach_two_lanes()
    {
        Encounter(9);
        var ai = Get<MonAI_RandomEletricBall>("MonsterR(Clone)");
        // Forces lane 1 on each of 150 frames, and no electric ball may appear on any of them.
        for (int n = 0; n < 150; n++)
        {
            ai.position = 1;
            Engine.Run(0);
            Assert.Null(GameObject.Find("EletricBall_EnAT(Clone)"));
        }

        ai.enabled = false;
        Engine.Run(1);
        ai.position = 2;
        ai.transform.position = At("En_Pos[2]");
        Key("right");
        // Invoke with zero delay calls the attack method by name right away. One step right leaves
        // the hero unhurt, and the hit lands at z 4.
        ai.Invoke("Bomba", 0);
        Engine.Run(3.2f);
        Assert.Equal(100, Player.Vida);
        Assert.Equal(4, At("EletricHit(Clone)").z, 0.01f);
    }

    [Fact]
    public void The_hero_dies_below_0_health_not_at_0()
    {
        Encounter(5);
        var ai = Get<MonAI_Random>("MonsterC(Clone)");
        ai.enabled = false;
        Key("right");
        Key("right");
        // A 40-damage bomb at 40 health leaves exactly 0 and the hero survives. The second bomb
        // drops health below 0 and spawns the death effect.
        Player.Vida = 40;
        ai.Invoke("Bomba", 0);
        Engine.Run(1.5f);
        Assert.Equal(0, Player.Vida);
        Assert.NotNull(GameObject.Find("P1_Combat(Clone)"));
        ai.Invoke("Bomba", 0);
        Engine.Run(1.5f);
        Assert.Null(GameObject.Find("P1_Combat(Clone)"));
        Assert.NotNull(GameObject.Find("DeathInstance(Clone)"));
    }

    [Fact]
    public void Escape_pauses_and_resumes_and_the_buttons_work()
    {
        // Escape toggles the pause menu and timeScale between 0 and 1. The Resume and Quit buttons
        // are then checked through Engine.Click.
        Key("escape");
        Assert.NotNull(GameObject.Find("PauseMenuUI"));
        Assert.Equal(0, Time.timeScale);
        Key("escape");
        Assert.Null(GameObject.Find("PauseMenuUI"));
        Assert.Equal(1, Time.timeScale);

        Key("escape");
        Assert.True(Engine.Click("Resume"));
        Assert.False(PauseMenu.GameIsPaused);
        Assert.Equal(1, Time.timeScale);

        Key("escape");
        Assert.Contains("QuitingGame...", Output(() => Engine.Click("Quit")));
        Assert.True(Engine.QuitRequested);
        // QuitRequested is reset here, otherwise it would carry over into later tests.
        Engine.QuitRequested = false;
    }

    [Fact]
    public void Restart_builds_the_scene_anew_and_an_unknown_name_keeps_it()
    {
        Key("w", 0.4f);
        var player = GameObject.Find("Player");
        Key("escape");
        // Restart builds a new Player object, placed back at x -1.01.
        Engine.Click("Restart");
        Engine.Run(0);
        Assert.NotSame(player, GameObject.Find("Player"));
        Assert.Equal(-1.01f, At("Player").x, 2);

        player = GameObject.Find("Player");
        var load = new GameObject("Loader").AddComponent<LoadSceneByName>();
        load.SceneName = "Nada";
        // An unregistered scene name prints a message naming it, and the current player object is
        // kept.
        Assert.Contains("'Nada'", Output(() => { load.LoadLevel(); Engine.Run(0); }));
        Assert.Same(player, GameObject.Find("Player"));
    }

    [Fact]
    public void Whatever_enters_the_teleport_moves_the_player_to_its_target()
    {
        // Walking down into the teleport prints a message and moves the player below x 1.
        Assert.Contains("Teleport", Output(() => Key("s", 1)));
        Assert.True(At("Player").x < 1);

        GameObject.Find("Player").transform.position = new Vector3(10, 0, 10);
        var rock = new GameObject("Rock");
        // Any collider entering the teleport, here a rock, moves the player to (-1.01, -0.99) in x
        // and z.
        rock.AddComponent<Collider>();
        rock.transform.position = new Vector3(4, 0, -1);
        Engine.Run(0);
        Assert.Equal(new[] { -1.01f, -0.99f }, new[] { At("Player").x, At("Player").z }, new Near());
    }

    [Fact]
    public void Effects_clear_themselves()
    {
        var done = Effect(false);
        var kept = Effect(false);
        // OnlyDeactivate only deactivates kept, whereas done is destroyed. The looped effect is
        // stopped after 0.5 s, and its Translate component is disabled along with it.
        kept.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        done.AddComponent<CFX_AutoDestructShuriken>();
        var looped = Effect(true);
        looped.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 0.5f;
        var translate = looped.AddComponent<CFX_Demo_Translate>();
        Engine.Run(0.6f);
        Assert.False(looped.GetComponent<ParticleSystem>().IsAlive(true));
        Assert.False(translate.enabled);
        Engine.Run(1);
        Assert.Null(GameObject.Find("Done"));
        Assert.False(kept.activeSelf);
    }

    [Fact]
    public void Effects_move_and_turn()
    {
        // Seeding fixes the random directions, so this test gives the same results on every run.
        Random.InitState(1);
        var spin = new GameObject("Spin").AddComponent<CFX_AutoRotate>();
        spin.rotation = new Vector3(0, 90, 0);
        var dir = new GameObject("Dir").AddComponent<CFX_Demo_RandomDir>();
        var drift = new GameObject("Drift").AddComponent<CFX_Demo_RandomDirectionTranslate>();
        var fall = new GameObject("Fall").AddComponent<CFX_Demo_RandomDirectionTranslate>();
        fall.gravity = true;
        fall.speed = 0;
        var fly = new GameObject("Fly").AddComponent<CFX_Demo_Translate>();
        fly.axis = Vector3.up;
        var orbit = new GameObject("Orbit").AddComponent<CFX_Demo_RotateCamera>();
        orbit.rotationCenter = new GameObject("Center").transform;
        // At 90 degrees per second around the origin, one second carries the orbit from (10, 0, 0)
        // to (0, 0, -10).
        orbit.speed = 90;
        orbit.transform.position = new Vector3(10, 0, 0);
        Engine.Run(1);

        Assert.Equal(new[] { 1f, 0, 0 }, Axes(spin.transform.rotation * Vector3.forward), new Near());
        Assert.Equal(0, (dir.transform.rotation * Vector3.forward).y, 3);
        Assert.Equal(new[] { 0f, 0 }, new[] { drift.transform.position.x, drift.transform.position.y }, new Near());
        Assert.InRange(drift.transform.position.z, 0.01f, 30);
        Assert.Equal(-9.81f, fall.transform.position.y, 1);
        Assert.Equal(Axes(fly.transform.rotation * new Vector3(0, 30, 0)), Axes(fly.transform.position), new Near(0.1f));
        Assert.Equal(new[] { 0f, 0, -10 }, Axes(orbit.transform.position), new Near());

        // rotating is static and persists across tests, so it is set back to true before the
        // assertion; the orbit stays at z -10 while rotating is off.
        CFX_Demo_RotateCamera.rotating = false;
        Engine.Run(0.5f);
        CFX_Demo_RotateCamera.rotating = true;
        Assert.Equal(-10, orbit.transform.position.z, 2);
    }

    [Fact]
    public void Camera_helpers_set_depth_blit_and_refresh_lighting()
    {
        // Reloading the scene prints the lighting refresh and gives the main camera Depth mode. A
        // camera that already has DepthNormals keeps that mode after EnableCameraDepthInForward is
        // added.
        Assert.Contains("[lighting] environment updated", Output(Load));
        Assert.Equal(DepthTextureMode.Depth, Get<Camera>("Main Camera").depthTextureMode);
        var other = new GameObject("Other").AddComponent<Camera>();
        other.depthTextureMode = DepthTextureMode.DepthNormals;
        other.gameObject.AddComponent<EnableCameraDepthInForward>();
        Get<SimpleBlit>("Main Camera").TransitionMaterial.color = Color.red;
        Engine.Run(0);
        Assert.Equal(DepthTextureMode.DepthNormals, other.depthTextureMode);
        // Engine.Describe reports the main camera's position along with the blit material's red.
        Assert.Contains("Main Camera (4.99, 4.00, -0.99) image RGBA(1.00, 0.00, 0.00, 1.00)", Engine.Describe());
    }

    static GameObject Effect(bool loop)
    {
        // Named by loop mode, so the effects test can look up the non-looping effects by the name
        // "Done".
        var g = new GameObject(loop ? "Looped" : "Done");
        var ps = g.AddComponent<ParticleSystem>();
        ps.loop = loop;
        return g;
    }

    static float[] Axes(Vector3 v) => new[] { v.x, v.y, v.z };

    /// <summary>
    /// Compares floats within a tolerance, 0.01 by default. GetHashCode returns 0 so that every
    /// value hashes alike and Equals alone decides a match.
    /// </summary>
    class Near : System.Collections.Generic.IEqualityComparer<float>
    {
        readonly float within;
        public Near(float within = 0.01f) => this.within = within;
        public bool Equals(float a, float b) => System.Math.Abs(a - b) <= within;
        public int GetHashCode(float f) => 0;
    }
}
