using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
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
        Scenes.Register();
    }

    protected string Log => output.ToString();

    protected static void Load(string scene)
    {
        Host.Load(scene);
        Host.Frame();
    }

    /// <summary>A tap, then one frame, as the example runs a command.</summary>
    protected static void Click(string name)
    {
        Assert.True(Host.Click(name), name + " can't be clicked");
        Host.Frame();
    }

    protected static void Press(KeyCode key)
    {
        Host.Press(key);
        Host.Frame();
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected int Count(string printed) => Log.Split(printed).Length - 1;

    /// <summary>Serves the customer at the till by clicks, as a player would, and lets them leave.</summary>
    protected static void Serve()
    {
        var game = SelectedLevelCustomers.Instance;
        var ordered = new[] { Constants.randomNumber0, Constants.randomNumber1, Constants.randomNumber2 };
        for (int i = 0; i <= game.currentOrder; i++)
        {
            var item = game.itemsArray[ordered[i]].basketItems;
            Click(new[] { "Fruits", "Vegetables", "Flowers" }[Array.IndexOf(game.BasketsArray, item.transform.parent.gameObject)]);
            Click(item.name);
            Host.Run(2);
            Click((game.itemPrice / 10).ToString());
            Click((game.itemPrice % 10).ToString());
            Click(i == game.currentOrder ? "Total" : "Plus");
            Click("ItemOnTray");
        }
        Click("Wallet");
        while (game.RemainingBalance > 0)
            Click(new[] { "Coin5", "Coin2", "Coin1" }.First(Shown));
        Host.Run(1.1f);
    }
}
