/*
 * Plays the GamePlay scene through clicks and timed frames. The tests check how each customer's
 * patience bar drains, what is cleared when a customer walks out, how completing a level updates
 * stars, unlocks and rating prompts, the single revive, and pausing. Most tests first click Close,
 * because the objective popup is up when the scene loads and Escape does nothing while it shows.
 * Serve, from the shared base, plays one whole order so that a test can reach later customers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void EachBarDrainsAtTheLevelsRateAndAnEmptyOneSendsTheCustomerOff()
    {
        Load("GamePlay");
        Click("Close");
        var bar = GameObject.Find("Bar").GetComponent<Image>();
        Serve();
        // The drain is sampled over one second after a settle. A loss of 0.045 to 0.055 means
        // about a twentieth of the bar per second, so a full bar lasts about twenty seconds.
        Host.Run(2.5f);
        var before = bar.fillAmount;
        Host.Run(1);
        Assert.InRange(before - bar.fillAmount, 0.045f, 0.055f);

        Host.Run(18.7f);
        Assert.Equal(0, bar.fillAmount);
        Assert.Equal(1, Constants.StarCount);
        // The leaving customer's SpriteAnimation at index customerNumber is switched off as soon
        // as the bar empties.
        Assert.False(SelectedLevelCustomers.Instance.currentCustomer.GetComponents<SpriteAnimation>()[SelectedLevelCustomers.Instance.customerNumber].enabled);
        // After another 1.1 seconds the next customer has arrived: the mini calculator is scaled
        // back to 0, the visit counter reads 2 and the bar is full again. The walked-out customer
        // still counts in ServedCustomersCount.
        Host.Run(1.1f);
        Assert.Equal(0, SelectedLevelCustomers.Instance.miniCalculator.transform.localScale.x);
        Assert.Equal("2", TextOf("VisitingCustomers"));
        Assert.Equal(1, Constants.ServedCustomersCount);
        Assert.Equal(1, bar.fillAmount);
    }

    [Fact]
    public void ACustomerWhoWalksOutLeavesNoHalfDoneOrderOrPaymentBehind()
    {
        // Level 7 allows orders of one or two items, so both sizes can be rolled.
        Constants.LevelNumber = 7;
        Load("GamePlay");
        Click("Close");
        var game = SelectedLevelCustomers.Instance;
        // Re-rolls customers until the order holds the given number of items. CancelInvoke stops
        // any pending Patience call first, so a rolled-away customer's timer cannot end the next
        // one's visit.
        void Order(int items)
        {
            while (game.currentOrder != items - 1)
            {
                game.CancelInvoke("Patience");
                game.BringCustomer();
            }
        }
        // Picks the basket tab with item / 7, so item 9 opens Vegetables. It waits two seconds for
        // the scan and keys the tens digit of the price. A null close stops there, leaving a price
        // half keyed; otherwise it keys the units and presses close.
        void Key(int item, string close)
        {
            var basketItem = game.itemsArray[item].basketItems;
            Click(new[] { "Fruits", "Vegetables", "Flowers" }[item / 7]);
            Click(basketItem.name);
            Host.Run(2);
            Click((game.itemPrice / 10).ToString());
            if (close == null)
                return;
            Click((game.itemPrice % 10).ToString());
            Click(close);
        }

        // One item handed over and the next one half keyed when the bar empties.
        Order(2);
        Key(Constants.randomNumber0, "Plus");
        Click("ItemOnTray");
        Key(Constants.randomNumber1, null);
        var leftOver = game.itemsArray[Constants.randomNumber1].basketItems;
        // Steps single frames so the checks run right at the moment the bar reaches zero, before
        // the next customer is brought in.
        while (game.health.transform.GetChild(0).GetComponent<Image>().fillAmount > 0)
            Host.Frame();
        // The basket item whose price was half keyed can no longer be pressed.
        Assert.False(leftOver.GetComponent<Button>().interactable);
        Host.Run(1.1f);
        Assert.Equal("1", TextOf("VisitingCustomers"));

        // The goods handed over and the change not yet counted when the bar empties.
        Order(1);
        Key(Constants.randomNumber0, null);
        Click((game.itemPrice % 10).ToString());
        // Both digits keyed by hand give the full price on the calculator screen before Total is
        // pressed.
        Assert.Equal(game.itemPrice.ToString(), Calculator.Instance.CalculatorScreen.text);
        Click("Total");
        Assert.Equal(game.itemPrice.ToString(), TextOf("ScreenText"));
        Click("ItemOnTray");
        Click("Wallet");
        // The bar runs out while the wallet is open, and both the wallet and the drawer are put
        // away.
        Host.Run(17.1f);
        Assert.False(Shown("Wallet") || Shown("Drawer"));

        Order(2);
        Key(Constants.randomNumber0, "Plus");
        Click("ItemOnTray");
        // After Plus on the first of two items the wallet stays hidden; it appears only once Total
        // has been pressed.
        Assert.False(Shown("Wallet"));
        Key(Constants.randomNumber1, "Total");
        Click("ItemOnTray");
        Assert.True(game.Wallet.transform.GetChild(1).gameObject.activeSelf);
        Click("Wallet");
        while (game.RemainingBalance > 0)
            Click(new[] { "Coin5", "Coin2", "Coin1" }.First(Shown));
        Assert.Equal(1, Constants.ServedCustomersCount);
    }

    [Fact]
    public void ServingEveryCustomerCompletesTheLevel()
    {
        Load("LevelSelection");
        Click("Level1");
        Click("Close");
        for (int customer = 0; customer < 3; customer++)
            Serve();

        Assert.True(Shown("SuccessPopup"));
        Assert.True(Shown("Star1") && Shown("Star2") && Shown("Star3"));
        Assert.Equal(3, PlayerPrefs.GetInt("Stars1"));
        Assert.Equal(2, PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
        Assert.False(Shown("RateUsPopup"));
        Assert.Contains("progression Complete Level1", Log);
        Assert.Contains("[Ads] interstitial", Log);

        Click("Next");
        Assert.Equal("LevelSelection", Host.Scene);
        Assert.True(Shown("Level2"));
    }

    [Fact]
    public void ALevelEndKeepsTheBestStarsUnlocksOnlyPastTheHighestAndAsksForARatingEverySecondTime()
    {
        PlayerPrefs.SetInt(Constants.PlayerPrefsLevelsUnLocked, 5);
        PlayerPrefs.SetInt("Stars3", 3);
        Constants.LevelNumber = 3;
        Load("GamePlay");
        Constants.StarCount = 2;
        UIHelper.Instance.levelCompleteFunction();
        Assert.Equal(3, PlayerPrefs.GetInt("Stars3"));
        Assert.Equal(5, PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
        Assert.False(Shown("RateUsPopup"));

        UIHelper.Instance.levelCompleteFunction();
        Click("Later");
        Assert.False(Shown("RateUsPopup"));
        UIHelper.Instance.levelCompleteFunction();
        UIHelper.Instance.levelCompleteFunction();
        Click("Rate");
        Assert.Contains("OpenURL https://store.example/", Log);
        UIHelper.Instance.levelCompleteFunction();
        UIHelper.Instance.levelCompleteFunction();
        Assert.False(Shown("RateUsPopup"));
    }

    [Fact]
    public void ALevelOneCustomerShortIsRevivedOnceAndThenFails()
    {
        Load("GamePlay");
        Click("Close");
        Serve();
        Serve();
        Host.Run(24);
        Assert.True(Shown("RevivePopup"));

        Click("Video");
        Assert.Contains("[Ads] rewarded video", Log);
        Assert.False(Shown("RevivePopup"));
        Host.Run(1);
        Assert.True(Shown("Order1"));
        Host.Run(24);
        Assert.False(Shown("RevivePopup"));
        Assert.True(Shown("FailPopup"));
        Assert.Contains("progression Fail Level1", Log);
    }

    [Fact]
    public void DecliningTheReviveFailsTheLevel()
    {
        Load("GamePlay");
        UIHelper.Instance.Revive();
        Click("NoThanks");
        Assert.True(Shown("FailPopup"));
        // Declining the revive shows one interstitial on the way to the fail popup.
        Assert.Equal(1, Count("[Ads] interstitial"));
    }

    [Fact]
    public void PausingStopsTimeAndMusicWithAnInterstitialOnTheFirstPauseOnly()
    {
        Load("GamePlay");
        // This Escape is ignored because the objective popup is still open.
        Press(KeyCode.Escape);
        Assert.False(Shown("PausePopup"));
        Click("Close");

        Press(KeyCode.Escape);
        Assert.True(Shown("PausePopup"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(UIHelper.Instance.gamePlay.isPlaying);
        // Half a second is enough for the pause box to slide to y 0 even though timeScale is 0.
        Host.Run(0.5f);
        Assert.Equal(0, GameObject.Find("PauseBox").transform.localPosition.y);
        Click("Resume");
        Assert.False(Shown("PausePopup"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(UIHelper.Instance.gamePlay.isPlaying);

        Click("Pause");
        Click("Resume");
        Click("Pause");
        // Across three pauses, only the first one shows an interstitial.
        Assert.Equal(1, Count("[Ads] interstitial"));
        Click("Restart");
        // Restart reloads GamePlay, which brings the objective popup back.
        Assert.Equal(2, Count("Scene GamePlay loaded"));
        Assert.True(Shown("ObjectivePopup"));
        Click("Close");
        Click("Pause");
        Click("Home");
        Assert.Equal("MainMenu", Host.Scene);
    }
}
