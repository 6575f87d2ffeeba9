using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using zentefen;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh at the title, as the host does, with empty prefs in a temporary file,
/// and reads what the stand-ins print.
/// </summary>
public abstract class GameTest
{
    protected static readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "zentefen-prefs-" + Guid.NewGuid() + ".txt");
    readonly StringWriter output = new StringWriter();

    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", PrefsPath);
        Scenes.Register();
    }

    protected GameTest()
    {
        Console.SetOut(output);
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        File.Delete(PrefsPath);
        VibeScript.Vibe_flag = true;
        Host.Start();
    }

    protected string Log => output.ToString();
    protected static string Scene => Engine.ActiveScene;

    protected static void Tap(string name) => Assert.True(Host.Tap(name), name + " is not there or not active");
    protected static void Wait(float seconds) => Host.Wait(seconds);
    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static string Color(string name) => Find(name).GetComponent<Image>().color.ToString();
    protected static string Text(string name) => Find(name).GetComponent<TextMeshProUGUI>().text;

    /// <summary>Starts stage n from the stage select, with n as the newest unlocked stage unless more is saved.</summary>
    protected static void ToStage(int n)
    {
        if (PlayerPrefs.GetInt("StageNumber_Max", 1) < n) PlayerPrefs.SetInt("StageNumber_Max", n);
        Tap("ButtonSingle");
        Wait(1);
        Tap("Tile" + ((n - 1) % 9 + 1));
        Wait(1.2f);
    }

    protected static void ToMatch(int players, int size)
    {
        Tap("ButtonMulti");
        Wait(1);
        Tap("Button" + players);
        Wait(1);
        Tap("Button" + size);
        Wait(1);
    }

    /// <summary>Previews then places a stone, as a player does.</summary>
    protected static void Place(params (int x, int y)[] cells)
    {
        foreach (var (x, y) in cells)
        {
            Tap($"Circle{x}_{y}");
            Tap($"Circle{x}_{y}");
        }
    }

    /// <summary>Presses the call button, chooses the stones and presses it again.</summary>
    protected static void Call(params (int x, int y)[] chosen)
    {
        Tap("ImageKyoen");
        foreach (var (x, y) in chosen) Tap($"Circle{x}_{y}");
        Tap("ImageKyoen");
    }

    protected static void SolveStage1() => Call((2, 0), (2, 1), (2, 3), (2, 4));

    protected static string SavedPrefs => File.Exists(PrefsPath) ? File.ReadAllText(PrefsPath) : "";

    protected int Count(string line) => Log.Split('\n').Count(l => l.TrimEnd() == line);
}
