/*
 * Drives the game from the console. Main loads the scene named by the first argument, then passes
 * each line of standard input to Command until input ends. Command splits a line into words and
 * picks a handler by the first word. Except for wait and show, a handled command is followed by
 * one engine frame so that its effects land. Press, Hit and Slide find their targets among the
 * active objects SceneLoader built and call into them as input and physics would. Show prints
 * those objects and the run's figures.
 */
using System;
using System.Globalization;
using System.Linq;
using ThinksquirrelSoftware.Thinkscroller;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads a scene, then reads commands one a line from standard input:
/// wait S, tap, press NAME, hit TAG, slide music|sfx V, show.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // With no argument the run begins at the Splash scene.
        Start(args.Length > 0 ? args[0] : "Splash");
        string line;
        while ((line = Console.ReadLine()) != null) Command(line);
    }

    public static void Start(string scene)
    {
        // Loader has to be set before Load, because Load hands the scene name to it to build the
        // objects.
        Engine.Loader = SceneLoader.Build;
        Engine.Load(scene);
    }

    /// <summary>Carries out one command; one that cannot be carried out says so.</summary>
    public static void Command(string line)
    {
        // RemoveEmptyEntries lets words be split by any number of spaces, so "  tap " still gives
        // one word.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string error = null;
        // A case whose when guard fails falls to default, so "wait x" and a bare "press" both
        // report unknown command.
        switch (words[0])
        {
            // Run plays its own frames, so this returns before the single extra frame below; wait
            // 1 gives round(1 / (1/60)) = 60 frames.
            case "wait" when words.Length == 2 && Number(words[1], out float seconds): Engine.Run(seconds); return;
            case "tap": Engine.Tap(); break;
            case "press" when words.Length == 2: error = Press(words[1]); break;
            case "hit" when words.Length == 2: error = Hit(words[1]); break;
            case "slide" when words.Length == 3 && Number(words[2], out float value): error = Slide(words[1], value); break;
            case "show": Show(); return;
            default: error = "unknown command"; break;
        }
        // Only a command that worked plays a frame; tap only arms the next frame, so this frame is
        // the one that sees the button down.
        if (error != null) Console.WriteLine(line + ": " + error);
        else Engine.Frame();
    }

    static bool Number(string word, out float value)
    {
        // The invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    static string Press(string name)
    {
        // Active() lists only objects whose whole parent chain is active, so the buttons under a
        // hidden panel cannot be pressed.
        tk2dButton button = Engine.Active().Select(g => g.GetComponent<tk2dButton>())
            .FirstOrDefault(b => b != null && b.messageName == name && b.enabled && b.targetObject.activeInHierarchy);
        if (button == null) return "no enabled button " + name;
        // The message goes straight to the target object, reaching every component there that has
        // a method of that name.
        button.targetObject.SendMessage(button.messageName);
        return null;
    }

    // A trigger contact where either collider is a trigger, else a collision.
    static string Hit(string tag)
    {
        Character character = (Character)UnityEngine.Object.FindObjectOfType(typeof(Character));
        if (character == null) return "no character here";
        // The first active object with the tag is used; if there is none, a new tagged placeholder
        // is put into the scene. For example, "hit Coin" makes a trigger "Coin(Clone)" that the
        // contact then destroys at the end of the frame.
        GameObject other = GameObject.FindGameObjectsWithTag(tag).FirstOrDefault()
            ?? (GameObject)UnityEngine.Object.Instantiate(SceneLoader.Prefab(tag, tag));
        if (other.collider.isTrigger || character.collider.isTrigger) character.gameObject.SendMessage("OnTriggerEnter", other.collider);
        else character.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
        return null;
    }

    static string Slide(string bar, float value)
    {
        // FindObjectOfType searches only active objects, so on Home, before Setting is pressed,
        // any slide gives "no settings shown" even when the bar name is valid.
        SettingControll setting = (SettingControll)UnityEngine.Object.FindObjectOfType(typeof(SettingControll));
        if (setting == null) return "no settings shown";
        if (bar != "music" && bar != "sfx") return "no bar " + bar;
        (bar == "music" ? setting.barMusic : setting.barSFX).highlightProgressBar.Value = value;
        return null;
    }

    static void Show()
    {
        // Engine.Load sets this name before it builds the scene.
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (GameObject g in Engine.Active())
        {
            string text = g.name;
            if (g.GetComponent<tk2dTextMesh>() != null) text += " \"" + g.GetComponent<tk2dTextMesh>().text + "\"";
            if (g.GetComponent<tk2dUIProgressBar>() != null) text += " bar " + g.GetComponent<tk2dUIProgressBar>().Value;
            if (g.GetComponent<ScrollLayer>() != null) text += " scroll " + g.GetComponent<ScrollLayer>().scrollMod;
            Console.WriteLine("  " + text);
        }
        // The run line appears only while a LevelManager instance is set; the other scenes print
        // objects alone.
        if (LevelManager.Instance != null)
            Console.WriteLine("run: distance " + LevelManager.distance + ", score " + LevelManager.score + ", coins " + LevelManager.coin
                + ", kills " + LevelManager.kill + ", lives " + LevelManager.Instance.currentLife);
    }
}
