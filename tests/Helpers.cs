using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the scenes with the example's builders and drives them with its commands.
public abstract class GameTest
{
    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));
        Scenes.Register();
    }

    protected static void Menu()
    {
        PlayerPrefs.DeleteAll();
        Engine.Start("main_2");
        Run("wait 0.1");
    }

    // A game scene with the settings that the menu saves.
    protected static void Play(string scene, int control = 1)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("sound", 1);
        PlayerPrefs.SetInt("control", control);
        PlayerPrefs.SetString("sc", scene);
        Engine.Start(scene);
    }

    // A player of no size is out of the spikes' reach, which keeps the rounds going.
    protected static void OutOfReach() => Find("player").transform.localScale = Vector3.zero;

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Commands.Run(line);
    }

    protected static string Output(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { Run(lines); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    protected static T Find<T>(string name) => Find(name).GetComponent<T>();

    protected static List<GameObject> Active(string name) => Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).ToList();

    protected static GameObject At(string name, float x, float z) => Active(name).Single(o => o.transform.position.x == x && o.transform.position.z == z);

    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) =>
        Assert.True((expected - actual).magnitude < within, $"expected {expected}, got {actual}");

    // A coin that coin_manager dropped, counting down.
    protected static GameObject WaitForCoin()
    {
        Find<coin_manager>("player").coinRoundTime = 0.5f;
        for (int i = 0; i < 100; i++)
        {
            Run("wait 0.1");
            GameObject c = Active("coin").FirstOrDefault(o => o.GetComponent<coin>().t > 1.5f);
            if (c != null) return c;
        }
        throw new Exception("no coin was dropped");
    }
}
