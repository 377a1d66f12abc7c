// Does the host's part: registers the scene "Floresta" with the stand-in engine, loads it, and
// plays it from the lines typed on standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

string[] keys = { "space", "escape", "left", "right", "up", "down", "w", "a", "s", "d" };
Engine.RegisterScene("Floresta", Floresta.Build);
SceneManager.LoadScene("Floresta");
Engine.Run(0.04f);
Console.WriteLine("Floresta: KEY [SECONDS], wait SECONDS, click NAME, look");
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    float seconds = 0;
    if (words.Length > 1)
        float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
    if (words[0] == "look")
        Console.Write(Engine.Describe());
    else if (words[0] == "wait")
        Engine.Run(seconds);
    else if (words[0] == "click")
    {
        if (words.Length < 2 || !Engine.Click(words[1]))
            Console.WriteLine("No active button of that name.");
    }
    else if (Array.IndexOf(keys, words[0]) >= 0)
    {
        Engine.Press(words[0]);
        Engine.Run(seconds);
        Engine.Release(words[0]);
    }
    else
        Console.WriteLine("Type KEY [SECONDS] (" + string.Join(", ", keys) + "), wait SECONDS, click NAME or look.");
}
