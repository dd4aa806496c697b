/*
 * Drives the main menu and the level picker. The tests cover the banner and interstitials, the
 * RemoveAds setting, the menu buttons, the exit panel with its Stay and Quit choices, which levels
 * are shown with their stars, and the return to the menu by Back or Escape.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuShowsTheBannerAndPlayOpensTheLevelPicker()
    {
        Load("MainMenu");
        Assert.Equal(1, Count("[Ads] banner at Bottom"));
        Assert.Equal("0", TextOf("Cash"));

        Click("Play");
        Assert.Equal(1, Count("[Ads] interstitial"));
        // Leaving the menu logs a Fail progression event named MainMenu.
        Assert.Contains("progression Fail MainMenu", Log);
        Assert.Equal("LevelSelection", Host.Scene);
    }

    [Fact]
    public void RemovedAdsHideTheirButtonAndNoAdShows()
    {
        // With RemoveAds set to 1, its button is hidden and no ad line is printed, whether banner,
        // Play interstitial or Escape.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Load("MainMenu");
        Assert.False(Shown("RemoveAds"));

        Click("Play");
        Press(KeyCode.Escape);
        Assert.DoesNotContain("[Ads]", Log);
    }

    [Fact]
    public void MenuButtonsAndTheExitPanelDoTheirJobs()
    {
        Load("MainMenu");
        Click("MoreGames");
        Assert.Contains("OpenURL https://store.example/", Log);
        Click("ClearData");
        Assert.False(PlayerPrefs.HasKey(Constants.Points));

        // Escape on the menu opens the exit panel with one interstitial. The box slides to y 0
        // within half a second, and Stay hides the panel within 0.2 seconds.
        Press(KeyCode.Escape);
        Assert.Equal(1, Count("[Ads] interstitial"));
        Host.Run(0.5f);
        Assert.Equal(0, GameObject.Find("ExitBox").transform.localPosition.y);
        Click("Stay");
        Host.Run(0.2f);
        Assert.False(Shown("ExitPanel"));

        Press(KeyCode.Escape);
        Click("Quit");
        Host.Run(0.2f);
        Assert.False(Shown("ExitPanel"));
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void LevelPickerShowsUnlockedLevelsWithStarsAndLoadsThePickedOne()
    {
        PlayerPrefs.SetInt(Constants.PlayerPrefsLevelsUnLocked, 2);
        PlayerPrefs.SetInt("Stars2", 2);
        Load("LevelSelection");
        Assert.True(Shown("Level2"));
        Assert.False(Shown("Level3"));
        var level2 = GameObject.Find("Level2").transform;
        // Counts which of Level2's first three children have their first child active; the 2 saved
        // stars light two.
        Assert.Equal(2, Enumerable.Range(0, 3).Count(star => level2.GetChild(star).GetChild(0).gameObject.activeSelf));

        Click("Lock5");
        Assert.True(Shown("LockedDialog"));
        Click("Ok");
        Assert.False(Shown("LockedDialog"));

        // Host.Click is used without a frame so that the Loading screen can be seen before the
        // next frame loads the level.
        Assert.True(Host.Click("Level2"));
        Assert.True(Shown("Loading"));
        Host.Frame();
        Assert.Equal(2, Constants.LevelNumber);
        Assert.Contains("progression Fail LevelSelection Quit", Log);
        Assert.Equal("GamePlay", Host.Scene);
    }

    [Fact]
    public void AFirstRunUnlocksOneLevelAndBackOrEscapeReturnsToTheMenu()
    {
        Load("LevelSelection");
        // A first run saves 1 as the unlocked level count.
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
        Assert.True(Shown("Level1"));
        Assert.False(Shown("Level2"));

        Click("Back");
        Assert.Equal("MainMenu", Host.Scene);
        Click("Play");
        Press(KeyCode.Escape);
        Assert.Equal("MainMenu", Host.Scene);
    }
}
