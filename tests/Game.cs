using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps its state in statics and PlayerPrefs, as Unity games do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through its host, as a player would.</summary>
static class Game
{
    /// <summary>
    /// A clean start: no saved prefs and the game's statics as at launch; then the main menu, which
    /// sets up the ads, the prefs given, and the scene. Returns what was written.
    /// </summary>
    public static string Start(int buildIndex, params (string key, int value)[] prefs) => Output(() =>
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        LevelSelection.adsCounter = 0;
        Passengers.canPersonWalk = false;
        PassengersOut.canPersonWalk = false;
        Host.Start(1);
        foreach (var (key, value) in prefs)
        {
            PlayerPrefs.SetInt(key, value);
        }
        if (buildIndex != 1)
        {
            Host.Start(buildIndex);
        }
    });

    /// <summary>Runs the example's commands; returns what was written.</summary>
    public static string Play(params string[] commands) => Output(() =>
    {
        foreach (string command in commands)
        {
            Host.Command(command);
        }
    });

    public static string Output(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string Scene => SceneManager.GetActiveScene().name;

    public static GameObject Find(string name) => Engine.Objects.First(g => g.name == name);

    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    public static bool Shown(string name) => Engine.Objects.Any(g => g.name == name && g.activeInHierarchy);

    public static int Pref(string key) => PlayerPrefs.GetInt(key);
}
