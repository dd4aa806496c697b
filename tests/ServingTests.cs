/*
 * Covers serving in GamePlay: the full path of one level-1 customer from basket to coins, the
 * order sizes allowed by level, the calculator's Plus and Total steps, and the coins offered as
 * change. Some tests call SelectedLevelCustomers and Calculator members directly to set up one
 * case.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServingTests : Play
{
    [Fact]
    public void ALevelOneCustomerIsServedToTheEnd()
    {
        Load("GamePlay");
        Click("Close");
        var game = SelectedLevelCustomers.Instance;
        var item = game.itemsArray[Constants.randomNumber0].basketItems;
        Assert.True(Shown("Order1"));
        Assert.True(item.GetComponent<Button>().interactable);

        Click(new[] { "Fruits", "Vegetables", "Flowers" }[Constants.randomNumber0 / 7]);
        Click(item.name);
        var price = game.itemPrice.ToString();
        Assert.Equal(price, TextOf("ItemPrice"));
        // The tray animation starts on the pick. The scanner shows by 0.5 seconds and is gone by
        // 1.9 seconds, when the mini calculator is at full scale.
        Assert.True(game.tray.GetComponent<SpriteAnimation>().enabled);
        Host.Run(0.5f);
        Assert.True(Shown("Scanner"));
        Host.Run(1.4f);
        Assert.False(Shown("Scanner"));
        Assert.Equal(1, game.miniCalculator.transform.localScale.x);

        Click(price.Substring(0, 1));
        Click(price.Substring(1));
        // A one-item order has no Plus step, so only Total can be pressed.
        Assert.False(Host.Click("Plus"));
        Click("Total");
        Assert.Equal(price, TextOf("ScreenText"));
        Host.Run(1.2f);
        Assert.Equal(price, TextOf("TotalBill"));

        Click("ItemOnTray");
        Assert.Equal("Tick", game.itemsPlaceArray[0].GetComponent<Image>().sprite.name);
        Assert.True(Shown("Drawer"));
        Click("Wallet");
        // The customer pays the next ten above the bill. For a price of 47, 47 / 10 = 4, plus 1 is
        // 5, times 10 is 50, which leaves 3 in change.
        var paid = (game.itemPrice / 10 + 1) * 10;
        Assert.Equal(paid.ToString(), TextOf("PaidCash"));
        Assert.Equal((paid - game.itemPrice).ToString(), TextOf("Change"));
        // Presses the largest coin still shown until nothing remains owed.
        while (game.RemainingBalance > 0)
            Click(new[] { "Coin5", "Coin2", "Coin1" }.First(Shown));

        // One served customer adds 15 cash, the same amount as for the 30 bill in the coin test.
        // The four price fields reset to 0.
        Assert.Equal("15", TextOf("Cash"));
        Assert.All(new[] { "ItemPrice", "TotalBill", "PaidCash", "Change" }, name => Assert.Equal("0", TextOf(name)));
        Host.Run(1.1f);
        Assert.Equal("1", TextOf("VisitingCustomers"));
        Assert.Equal(1, Constants.ServedCustomersCount);
        Assert.True(Shown("Order1"));
    }

    [Fact]
    public void OrdersGrowWithTheLevelAndEveryCustomerComes()
    {
        Load("GamePlay");
        var game = SelectedLevelCustomers.Instance;
        // Expected largest order size by level: level 1 gives 1, level 7 gives 1–2 and level 8
        // gives 1–3. Two hundred rolls per level should produce every size and all three
        // customers. No item may repeat within an order.
        foreach (var (level, sizes) in new[] { (1, 1), (7, 2), (8, 3) })
        {
            Constants.LevelNumber = level;
            var seenSizes = new HashSet<int>();
            var seenCustomers = new HashSet<int>();
            for (int i = 0; i < 200; i++)
            {
                game.BringCustomer();
                seenSizes.Add(game.currentOrder + 1);
                seenCustomers.Add(game.customerNumber);
                var ordered = new[] { Constants.randomNumber0, Constants.randomNumber1, Constants.randomNumber2 }.Take(game.currentOrder + 1);
                Assert.Equal(game.currentOrder + 1, ordered.Distinct().Count());
            }
            Assert.Equal(Enumerable.Range(1, sizes), seenSizes.OrderBy(size => size));
            Assert.Equal(3, seenCustomers.Count);
        }
    }

    [Fact]
    public void TheCalculatorOffersPlusUntilTheLastItemAndThenTotal()
    {
        Load("GamePlay");
        var calculator = SelectedLevelCustomers.Instance.miniCalculator.GetComponent<Calculator>();
        // currentOrder 1 means two items, so the first price ends with Plus and the second with
        // Total.
        SelectedLevelCustomers.Instance.currentOrder = 1;
        calculator.SetPrice(47);
        // Only the next digit to key is highlighted and can be pressed, so 7 is refused until 4
        // has been keyed.
        Assert.True(calculator.transform.Find("4").GetChild(0).gameObject.activeSelf);
        Assert.False(Host.Click("7"));
        Click("4");
        Click("7");
        Assert.True(calculator.transform.Find("Plus").GetChild(0).gameObject.activeSelf);
        Assert.False(Host.Click("Total"));
        Click("Plus");

        calculator.SetPrice(25);
        Click("2");
        Click("5");
        Assert.False(Host.Click("Plus"));
        Assert.False(calculator.transform.Find("Total").GetChild(0).gameObject.activeSelf);
        // The screen builds up the sum as 47+25, and Total shows 72.
        Assert.Equal("47+25", calculator.CalculatorScreen.text);
        Click("Total");
        Assert.Equal("72", calculator.ScreenText.text);

        calculator.SetPrice(44);
        Click("4");
        Click("4");
        Click("Plus");
        // A price keyed after a Total starts a new sum rather than adding to 72.
        Assert.Equal("44+", calculator.CalculatorScreen.text);
    }

    [Fact]
    public void ChangeIsCountedOutInCoinsThatFitAndAWholeTensBillNeedsNone()
    {
        Load("GamePlay");
        var game = SelectedLevelCustomers.Instance;
        // Lists the coin buttons that are shown, always in the order 1, 2, 5.
        string Offered() => string.Join(" ", new[] { "Coin1", "Coin2", "Coin5" }.Where(Shown));

        // A bill of 30 is paid with exactly 40, leaving a change of 10. Opening the wallet
        // finishes the customer, and no coins are asked for.
        Calculator.Instance.TotalAmount = 30;
        game.CustomerServed();
        Click("Wallet");
        Assert.Equal(1, Constants.ServedCustomersCount);
        Assert.Equal("15", TextOf("Cash"));

        Host.Run(1.1f);
        Calculator.Instance.TotalAmount = 33;
        game.CustomerServed();
        Click("Wallet");
        // A bill of 33 leaves 7 in change. Once Coin5 is used, 2 remains and Coin5 is dropped;
        // once Coin1 is used, 1 remains and only Coin1 is offered. A coin is offered only if it
        // fits what remains.
        Assert.Equal("Coin1 Coin2 Coin5", Offered());
        Click("Coin5");
        Assert.Equal("Coin1 Coin2", Offered());
        Click("Coin1");
        Assert.Equal("Coin1", Offered());
        Click("Coin1");
        Assert.Equal(2, Constants.ServedCustomersCount);
    }
}
