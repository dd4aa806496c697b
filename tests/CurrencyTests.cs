/*
 * Loads a scene that turns on all five currency flags. It checks that unsaved balances get
 * starting values while a saved one is kept. It also checks that cash can be added, subtracted and
 * shown, and that ClearData removes every currency key.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CurrencyTests : Play
{
    [Fact]
    public void MissingCurrenciesAreSeededAndBalancesChangeAndClear()
    {
        // Gold is saved before the load, so it keeps its 7, while Diamond, Gem, Cash and Points
        // take 200, 300, 0 and 500.
        PlayerPrefs.SetInt(Constants.Gold, 7);
        GamePlayerPrefs prefs = null;
        Host.Register("Currencies", () =>
        {
            prefs = new GameObject("GamePlayerPrefs").AddComponent<GamePlayerPrefs>();
            prefs.isUsingGold = prefs.isUsingDiamond = prefs.isUsingGem = prefs.isUsingCash = prefs.isUsingPoints = true;
            prefs.m_Cash = new GameObject("Cash").AddComponent<Text>();
        });
        Load("Currencies");

        var keys = new[] { Constants.Gold, Constants.Diamond, Constants.Gem, Constants.Cash, Constants.Points };
        Assert.Equal(new[] { 7, 200, 300, 0, 500 }, keys.Select(key => PlayerPrefs.GetInt(key)));
        Assert.Equal("0", prefs.m_Cash.text);

        prefs.AddCash(30);
        prefs.SubCash(5);
        prefs.ShowCash();
        // 30 added and 5 taken away gives 25, which appears only after ShowCash.
        Assert.Equal("25", prefs.m_Cash.text);

        prefs.ClearData();
        Assert.DoesNotContain(keys, key => PlayerPrefs.HasKey(key));
    }
}
