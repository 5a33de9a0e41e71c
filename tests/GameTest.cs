using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test with no saved values and drives the scenes that example/ builds.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        HomeManager.showSetting = false;
    }

    protected static void Load(string scene) { Program.Start(scene); }

    protected static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { foreach (string command in commands) Program.Command(command); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static string Scene { get { return Application.loadedLevelName; } }

    protected static GameObject Object(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }

    protected static int Count(string name) { return Engine.Active().Count(g => g.name == name); }

    protected static T Find<T>(string name) where T : Component { return Object(name).GetComponent<T>(); }

    protected static LevelManager Level { get { return LevelManager.Instance; } }

    protected static float Scroll { get { return Level.layerX.scrollMod; } }

    /// <summary>Taps to release the character and lands it on the ground.</summary>
    protected static void StartRun(string scene = "mainGame")
    {
        Load(scene);
        Run("tap", "hit Base");
    }
}
