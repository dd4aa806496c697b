using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share static state (Constants, PlayerPrefs, the loaded scene), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as a first run of the game would start: no saved preferences, time running,
/// level 1, with what the scripts and stand-ins print kept in Log.
/// </summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Host.HasQuit = false;
        Constants.LevelNumber = 1;
        Constants.LevelCompleteCounter = 0;
    }

    protected string Log => output.ToString();

    protected static void Load(string scene)
    {
        Host.Load(scene);
        Host.Frame();
    }
}
