/*
 * Feeds typed commands to the program's entry point and checks the printed help, the scene load,
 * the printed object tree and the refusal for a level that is not unlocked.
 */
using System;
using System.IO;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void TypedCommandsPlayTheScenes()
    {
        // Level2 is not unlocked on a first run, so the last command gets the refusal checked
        // below.
        Console.SetIn(new StringReader("wait x\nclick Play\nwait 1\nshow Levels\nclick Level2\n"));
        typeof(Scenes).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });

        Assert.Contains("Commands: click NAME", Log);
        Assert.Contains("Scene LevelSelection loaded", Log);
        Assert.Contains("Levels\n  Level1\n    Star1\n    Star2\n    Star3\n", Log);
        Assert.Contains("No active button Level2 that can be clicked", Log);
    }
}
