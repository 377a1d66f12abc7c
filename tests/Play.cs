using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Random = UnityEngine.Random;

// The stand-in keeps one engine state, as the engine does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scene "Floresta" the way the example does: keys and frames.</summary>
static class Play
{
    public static void Load()
    {
        Time.timeScale = 1;
        PauseMenu.GameIsPaused = false;
        Engine.RegisterScene("Floresta", Floresta.Build);
        SceneManager.LoadScene("Floresta");
        Engine.Run(0.04f);
    }

    /// <summary>Presses the key, holds it that long (one frame for 0) and releases it.</summary>
    public static void Key(string key, float seconds = 0)
    {
        Engine.Press(key);
        Engine.Run(seconds);
        Engine.Release(key);
    }

    public static void RunUntil(Func<bool> done)
    {
        for (int n = 0; n < 1000 && !done(); n++)
            Engine.Run(0);
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static PlayerAtributes Player => Get<PlayerAtributes>("Player");
    public static Vector3 At(string name) => GameObject.Find(name).transform.position;

    /// <summary>Seeds the engine's generator so that the next Random.Range(0, max) lies in lo..hi.</summary>
    public static void Roll(int max, int lo, int hi)
    {
        for (int seed = 0; ; seed++)
        {
            Random.InitState(seed);
            int n = Random.Range(0, max);
            Random.InitState(seed);
            if (n >= lo && n <= hi)
                return;
        }
    }

    /// <summary>Walks into the encounter zone and makes the roll come out as given; returns on the frame the fighters appear.</summary>
    public static void Encounter(int roll)
    {
        Key("d", 1.4f);
        Roll(11, roll, roll);
        RunUntil(() => GameObject.Find("P1_Combat(Clone)") != null);
    }

    public static string Output(Action act)
    {
        var old = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(old);
        }
        return text.ToString();
    }
}
