/*
 * Uses the weapon shop. Next and Previous cycle through the three weapons with wrap-around, and
 * the buy and lock buttons depend on saved cash. Upgrades go up in steps to a cap per weapon and
 * are read back from PlayerPrefs on the next visit.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
    [Fact]
    public void BrowsingShowsEachWeaponWithItsPriceAndALockThatFollowsCash()
    {
        Load("Shop");
        Assert.Equal("10000", TextOf("Price"));
        Assert.True(Shown("BuyBtn") && Shown("LockBtn"));
        Assert.False(Shown("NextBtn"));

        // Next moves from Pistol to Rifle, Shotgun and back to Pistol, with only the current
        // weapon shown.
        foreach (var (weapon, price) in new[] { ("Rifle", "20000"), ("Shotgun", "30000"), ("Pistol", "10000") })
        {
            Click("NextWeapon");
            Assert.Equal(price, TextOf("Price"));
            Assert.Equal(new[] { weapon }, new[] { "Pistol", "Rifle", "Shotgun" }.Where(Shown));
        }
        // Previous from Pistol wraps to Shotgun.
        Click("PreviousWeapon");
        Assert.Equal("30000", TextOf("Price"));

        // With no cash, Buy opens the not-enough-cash dialog. From there GetCash opens the store.
        Click("BuyBtn");
        Assert.True(Shown("NotEnoughCashDialog"));
        Click("GetCash");
        Assert.True(Shown("StoreDialog"));
        Click("CloseStore");
        Click("CloseNotEnoughCash");
        Host.Run(1);
        Assert.False(Shown("StoreDialog") || Shown("NotEnoughCashDialog"));

        // The cash text picks up the new saved value after one frame. With 20000, Rifle shows
        // neither Buy nor Lock, and NextBtn appears.
        PlayerPrefs.SetInt(Constants.Cash, 20000);
        Host.Frame();
        Assert.Equal("20000", TextOf("CashText"));
        Click("PreviousWeapon");
        Assert.False(Shown("BuyBtn") || Shown("LockBtn"));
        Click("NextBtn");
        Host.Run(1);
        Assert.Equal("LevelSelection", Host.Scene);
    }

    [Fact]
    public void AnUpgradeStopsAtItsCapAndIsKeptForTheNextVisit()
    {
        Load("Shop");
        Click("Upgrades");
        var ammo = GameObject.Find("Ammo").GetComponent<Slider>();
        // Ammo starts at 20 of 40 and each press adds 10, so the second press reaches the cap and
        // hides the button.
        Assert.Equal((20, 40), (ammo.value, ammo.maxValue));
        Click("AmmoBtn");
        Assert.Equal(30, PlayerPrefs.GetInt(Constants.Ammo0));
        Click("AmmoBtn");
        Assert.Equal(40, ammo.value);
        Assert.False(Shown("AmmoBtn"));

        Click("NextWeapon");
        Click("Upgrades");
        // The second weapon's ammo starts at 30 of 50. Its damage upgrade saves 200.
        Assert.Equal((30, 50), (ammo.value, ammo.maxValue));
        Click("DamageBtn");
        Assert.Equal(200, PlayerPrefs.GetInt(Constants.Damage1));

        Click("Back");
        Host.Run(1);
        Assert.Equal("MainMenu", Host.Scene);
        Load("Shop");
        Click("Upgrades");
        Assert.Equal(40, GameObject.Find("Ammo").GetComponent<Slider>().value);
        Assert.False(Shown("AmmoBtn"));
        Press(KeyCode.Escape);
        Assert.Equal("MainMenu", Host.Scene);
    }
}
