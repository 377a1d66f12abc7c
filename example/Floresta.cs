// The game's one scene, "Floresta", built in code as the host would load it: every object that the
// scripts look up, under their names and tags, wired as their fields say. Art is left out.
using Taltalor.Kubikos;
using UnityEngine;
using UnityEngine.UI;

public static class Floresta
{
    public static void Build()
    {
        var interactive = Make("Interactive", 0, 0, 0);
        interactive.SetActive(false);
        var alfaPlane = Make("AlfaPlane", 0, 0, 0);
        alfaPlane.SetActive(false);

        // The Player starts at the teleport's target, on the ground.
        var player = Make("Player", -1.01f, 0, -0.99f, null, "Player");
        player.AddComponent<CharacterController>();
        var walk = player.AddComponent<PlayerController>();
        walk.Speed = 5;
        walk.Gravidade = 1;
        walk.Interactive = interactive;
        walk.AlfaPlane = alfaPlane;
        var atributes = player.AddComponent<PlayerAtributes>();
        atributes.Vida = 100;
        atributes.StaminaBar = Bar("StaminaBar", null);
        atributes.VidaBar = Bar("VidaBar", null);

        var camera = Make("Main Camera", 4.99f, 4, -0.99f);
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraFollow>();
        follow.Alvo = player.transform;
        follow.DistanciaAlvo = new Vector3(6, 4, 0);
        camera.AddComponent<EnableCameraDepthInForward>();
        camera.AddComponent<SimpleBlit>().TransitionMaterial = new Material { color = new Color(0.9f, 0.9f, 1) };
        camera.AddComponent<Test>();

        var dialogBox = Make("DialogBox", 0, 0, 0);
        var dialogText = Make("DialogText", 0, 0, 0, dialogBox).AddComponent<Text>();
        dialogBox.SetActive(false);
        var npc = Make("NPC", -6, 0, -1);
        Zone(npc, 1.5f);
        var dialog = npc.AddComponent<NPC_Dialog>();
        dialog.DialogBox = dialogBox;
        dialog.DialogText = dialogText;
        dialog.Dialog = "Cuidado com os monstros da floresta!";

        // The arena lies away from the overworld, its lanes on one line: the hero's at z 0, 2, 4,
        // the monster's at z 10, 8, 6.
        var arena = Make("ArenaFloresta", 30, 0, 5);
        arena.SetActive(false);
        for (int n = 1; n <= 3; n++)
        {
            Make($"Pl_Pos[{n}]", 30, 0, 2 * n - 2, null, $"Pl_Pos[{n}]");
            Make($"En_Pos[{n}]", 30, 0, 12 - 2 * n, null, $"En_Pos[{n}]");
        }
        var playerPosition = Make("PlayerPosition1", 30, 0, 0);
        var enemyPosition = Make("EnemyPosition1", 30, 0, 10);
        enemyPosition.transform.rotation = Quaternion.Euler(0, 180, 0);
        var lifeC = Make("Monster_C_Life", 0, 0, 0);
        Bar("MC_Vida", lifeC);
        lifeC.SetActive(false);
        var lifeR = Make("Monster_R_Life", 0, 0, 0);
        Bar("MR_Vida", lifeR);
        lifeR.SetActive(false);

        var explosao = Effect("Explosao", 1);
        var eletricHit = Effect("EletricHit", 1);
        var death = Effect("DeathInstance", 2);
        var dash = Effect("DashParticle", 1);
        dash.GetComponent<ParticleSystem>().loop = true;
        dash.AddComponent<CFX_AutoStopLoopedEffect>();
        var boll = Prefab("EletricBoll");
        boll.AddComponent<ParticleSystem>().loop = true;
        boll.AddComponent<CFX_AutoRotate>().rotation = new Vector3(0, 0, 360);

        var bomba = Prefab("Bombinha_AT");
        bomba.AddComponent<Collider>();
        bomba.AddComponent<Movimento_Arco>();
        bomba.AddComponent<Efeito_Bomba>().Explosao = explosao;
        var bombaEn = Prefab("BombinhaEn_AT");
        bombaEn.AddComponent<Collider>();
        bombaEn.AddComponent<MovimentoEmArco_Inimigo>();
        bombaEn.AddComponent<Efeito_Bomba>().Explosao = explosao;
        var ball = Prefab("EletricBall_EnAT");
        ball.AddComponent<Collider>();
        ball.AddComponent<MovimentoDoisV_Inimigo>();
        var eletric = ball.AddComponent<Efeito_ElectricBall>();
        eletric.EletricBoll = boll;
        eletric.EletricHit = eletricHit;

        var hero = Prefab("P1_Combat", "P1_Combat");
        hero.AddComponent<Collider>();
        hero.AddComponent<Renderer>();
        hero.AddComponent<AudioSource>();
        var heroCombat = hero.AddComponent<P1_Combat>();
        heroCombat.Bomba = bomba;
        heroCombat.DeathInstance = death;
        heroCombat.DashParticle = dash;
        var monsterC = Prefab("MonsterC", "EnemyC");
        monsterC.AddComponent<Collider>();
        var aiC = monsterC.AddComponent<MonAI_Random>();
        aiC.Ataque01 = bombaEn;
        aiC.DashParticle = dash;
        monsterC.AddComponent<MonsterCAtributes>().DeathInstance = death;
        var monsterR = Prefab("MonsterR", "EnemyR");
        monsterR.AddComponent<Collider>();
        monsterR.AddComponent<MonAI_RandomEletricBall>().Ataque01 = ball;
        monsterR.AddComponent<MonsterRAtributes>().DeathInstance = death;

        var spawn = Make("EnemySpawn", -1, 0, 6);
        Zone(spawn, 2);
        var combat = spawn.AddComponent<CombatArea>();
        combat.MonsterC = monsterC;
        combat.MonsterR = monsterR;
        combat.P1_Combat = hero;
        combat.ArenaFloresta = arena;
        combat.AlfaPlane = alfaPlane;
        combat.Life_C = lifeC;
        combat.Life_R = lifeR;
        combat.EnemyPosition1 = enemyPosition.transform;
        combat.PlayerPosition1 = playerPosition.transform;

        var teleport = Make("Teleport", 4, 0, -1);
        Zone(teleport, 1);
        teleport.AddComponent<Teleport>().Player = player;

        var menuUI = Make("PauseMenuUI", 0, 0, 0);
        var menu = Make("PauseMenu", 0, 0, 0).AddComponent<PauseMenu>();
        menu.PauseMenuUI = menuUI;
        Make("Resume", 0, 0, 0, menuUI).AddComponent<Button>().onClick.AddListener(menu.Resume);
        Make("Quit", 0, 0, 0, menuUI).AddComponent<Button>().onClick.AddListener(menu.QuitGame);
        var restart = Make("Restart", 0, 0, 0, menuUI);
        var load = restart.AddComponent<LoadSceneByName>();
        load.SceneName = "Floresta";
        restart.AddComponent<Button>().onClick.AddListener(load.LoadLevel);
        menuUI.SetActive(false);
    }

    static GameObject Make(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        g.transform.parent = parent?.transform;
        return g;
    }

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        var g = Make(name, 0, 0, 0, null, tag);
        Engine.MakePrefab(g);
        return g;
    }

    static GameObject Effect(string name, float duration)
    {
        var g = Prefab(name);
        g.AddComponent<ParticleSystem>().duration = duration;
        g.AddComponent<CFX_AutoDestructShuriken>();
        return g;
    }

    static Slider Bar(string name, GameObject parent)
    {
        var bar = Make(name, 0, 0, 0, parent).AddComponent<Slider>();
        bar.maxValue = 100;
        return bar;
    }

    static void Zone(GameObject g, float radius)
    {
        var zone = g.AddComponent<Collider>();
        zone.isTrigger = true;
        zone.radius = radius;
    }
}
