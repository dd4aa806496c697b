// Builds the game's four scenes in code, as their scene files would in the Unity editor: the
// objects, components, Inspector values and button and tween wiring that the scripts use. There is
// no art: sprites and sound clips are blank placeholders that carry only a name.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host.Load clears its object list, then calls one of these builders. Every GameObject made while
/// a builder runs joins that list through its constructor, so it belongs to the new scene. The
/// scene's scripts get Awake and OnEnable only after the builder returns, so each field set here is
/// in place before any script reads it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The items on sale, each with a two-digit price whose digits differ, since the calculator takes
    /// one key at a time: seven fruits, seven vegetables, then six flowers.
    /// </summary>
    static readonly (string name, int price)[] Stock =
    {
        ("Apple", 12), ("Banana", 13), ("Orange", 14), ("Grapes", 15), ("Mango", 16), ("Pear", 17), ("Cherry", 18),
        ("Carrot", 19), ("Tomato", 21), ("Potato", 23), ("Onion", 24), ("Cabbage", 25), ("Pepper", 26), ("Corn", 27),
        ("Rose", 28), ("Tulip", 29), ("Lily", 31), ("Daisy", 32), ("Orchid", 34), ("Sunflower", 35),
    };

    /// <summary>
    /// Zero and One are the end points of the scale tweens: the calculator and the drawer grow from
    /// Zero to One.
    /// </summary>
    static readonly Vector3 Zero = new Vector3(0, 0, 0), One = new Vector3(1, 1, 1);
    /// <summary>
    /// These are start points 800 units off the centre. The customer and the tray item come in from
    /// Left, the customer leaves to Right, and every Slide rises from Below.
    /// </summary>
    static readonly Vector3 Left = new Vector3(-800, 0, 0), Right = new Vector3(800, 0, 0), Below = new Vector3(0, -800, 0);

    /// <summary>
    /// This must run before the first Host.Load, which looks its scene up in a dictionary by name,
    /// so a name that was never registered throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Host.Register("MainMenu", MainMenu);
        Host.Register("LevelSelection", LevelSelection);
        Host.Register("GamePlay", GamePlay);
        Host.Register("Shop", Shop);
    }

    static void MainMenu()
    {
        var menu = Make("MainMenuManager").AddComponent<MainMenuManager>();
        menu.audioSource = menu.gameObject.AddComponent<AudioSource>();
        menu.BtnClick = new AudioClip { name = "Click" };
        menu.PopUp = new AudioClip { name = "PopUp" };
        menu.OnPlayLevelLoad = "LevelSelection";
        var prefs = Make("GamePlayerPrefs").AddComponent<GamePlayerPrefs>();
        // The chained assignment sets all five currency flags to true; the GamePlay scene's copy
        // turns on cash only.
        prefs.isUsingGold = prefs.isUsingDiamond = prefs.isUsingGem = prefs.isUsingCash = prefs.isUsingPoints = true;
        prefs.m_Cash = Label("Cash");
        Button("Play", menu.PlayDelay);
        Button("MoreGames", menu.MoreGamesDelay);
        Button("ClearData", prefs.ClearData);
        // With a null handler Wire adds no listener, so clicking RemoveAds succeeds and does
        // nothing.
        Button("RemoveAds", null);
        // The panel is built inactive, so ExitBox and its Quit and Stay buttons are not active in
        // the hierarchy, and Host.Click finds none of them until a script shows the panel.
        menu.ExitPanel = Make("ExitPanel", null, false);
        var box = Slide(Make("ExitBox", menu.ExitPanel));
        Button("Quit", menu.QuitDelay, box);
        Button("Stay", menu.StayDelay, box);
        menu.FadeOutImage = Make("FadeOut", null, false);
    }

    static void LevelSelection()
    {
        var picker = Make("LevelSelectionManager").AddComponent<LevelSelectionManager>();
        picker.audioSource = picker.gameObject.AddComponent<AudioSource>();
        picker.BtnClick = new AudioClip { name = "Click" };
        picker.PopUp = new AudioClip { name = "PopUp" };
        picker.OnBackLevelLoad = "MainMenu";
        picker.OnNextLevelLoad = "GamePlay";
        picker.LevelsYouWantToKeepUnlocked = 1;
        picker.levels = Make("Levels");
        for (int n = 1; n <= 12; n++)
        {
            // A for loop has one variable for all its passes, so a lambda that captured n would
            // see 13 on every click. This copy gives Level5 the value 5.
            int level = n;
            // Each level button is interactable but inactive, so no level can be clicked until a
            // script switches its button on.
            var button = Button("Level" + n, () => picker.SelectLevel(level), picker.levels, true, false);
            // Star slot j holds the lit star as its child 0.
            for (int star = 1; star <= 3; star++)
                Make("Lit", Make("Star" + star, button), false);
        }
        // The twelve Lock buttons share one handler and pass no level number.
        for (int n = 1; n <= 12; n++)
            Button("Lock" + n, picker.LockPressed);
        picker.LockedDialog = Popup("LockedDialog", ("Ok", picker.OkDelay));
        Button("Back", picker.BackDelay);
        picker.loadingImg = Make("Loading", null, false);
        picker.FadeOutImage = Make("FadeOut", null, false);
    }

    static void GamePlay()
    {
        var game = Make("SelectedLevelCustomers").AddComponent<SelectedLevelCustomers>();
        // Integer division pairs the levels. Index 0 and index 1 both give 3 customers and a
        // divider of 10, while index 11 gives 3 + 5 = 8 customers and 10 - 5 = 5.
        game.levelsArray = Enumerable.Range(0, 12)
            .Select(i => new Customers { totalCustomer = 3 + i / 2, patienceDividerValue = 10 - i / 2 }).ToArray();
        game.customerType = new[] { new Sprite { name = "Man" }, new Sprite { name = "Woman" }, new Sprite { name = "Girl" } };
        game.currentCustomer = Make("Customer");
        // SpriteAnimation writes this Image's sprite on every Update, so without the Image an
        // enabled animation would throw.
        game.currentCustomer.AddComponent<Image>();
        // This adds three disabled animations, each with a still frame and a talking frame, such
        // as Woman and WomanTalking. GetComponent returns only the first of them, the Man one.
        foreach (var type in game.customerType)
            Animate(game.currentCustomer, type.name, type.name + "Talking");
        // The customer gets two position tweens. GetComponent returns this entering one, which has
        // no callback; only the leaving one calls NextCustomer when it ends.
        Tween<TweenPosition>(game.currentCustomer, Left, Zero, 1);
        Tween<TweenPosition>(game.currentCustomer, Zero, Right, 1, game.NextCustomer);
        game.health = Make("Health");
        // Host.Show prints the bar's fill whenever it is below 1.
        Make("Bar", game.health).AddComponent<Image>();
        game.totalCustomersText = Label("TotalCustomers");
        game.totalVisitingCustomersText = Label("VisitingCustomers");

        // Slots 0, 1-2 and 3-5 belong to the one-, two- and three-item orders.
        game.orderType = new[] { Make("Order1", null, false), Make("Order2", null, false), Make("Order3", null, false) };
        game.itemsPlaceArray = Enumerable.Range(0, 6)
            .Select(i => Make("Slot" + i, game.orderType[i == 0 ? 0 : i < 3 ? 1 : 2])).ToArray();
        // Host.Show prints the name of whatever sprite a script puts in a slot's Image.
        foreach (var slot in game.itemsPlaceArray)
            slot.AddComponent<Image>();
        game.itemDone = new Sprite { name = "Tick" };
        // This object now has several AudioSources, so scripts reach each one through its field;
        // GetComponent<AudioSource> would return only the first.
        game.itemDoneSound = game.gameObject.AddComponent<AudioSource>();

        // The basket order matches the id ranges used for the items below: fruit, then vegetable,
        // then flower. Each basket starts inactive, with a slide up from Below.
        game.BasketsArray = new[] { "FruitBasket", "VegetableBasket", "FlowerBasket" }.Select(name => Slide(Make(name, null, false))).ToArray();
        Button("Fruits", game.Fruits);
        Button("Vegetables", game.Vegetables);
        Button("Flowers", game.Flowers);
        // The index overload gives each item its Stock position as its id. Tomato is id 8, so its
        // button sits in VegetableBasket (ids 7 to 13), and a click calls OnClickItemOnTray(8) and
        // then ItemPrice(21). Item buttons start out not interactable.
        game.itemsArray = Stock.Select((item, id) => new Items
        {
            farmItems = new Sprite { name = item.name },
            basketItems = Button(item.name, () =>
            {
                game.OnClickItemOnTray(id);
                game.ItemPrice(item.price);
            }, game.BasketsArray[id < 7 ? 0 : id < 14 ? 1 : 2], false),
        }).ToArray();

        game.ItemOnTray = Make("ItemOnTray", null, false);
        game.ItemOnTray.AddComponent<Image>();
        // Once played, this tween slides the tray item in from Left in half a second and then
        // calls StopTrayAndStartScanner.
        Tween<TweenPosition>(game.ItemOnTray, Left, Zero, 0.5f, game.StopTrayAndStartScanner);
        // OffThen switches off child 0, which is the Hint made on the next line, so a click only
        // works once that child exists. The item starts out not interactable.
        Wire(game.ItemOnTray, OffThen(game.ItemOnTray, 0, game.ItemDelivered), false);
        Make("Hint", game.ItemOnTray, false);
        game.tray = Make("Tray");
        game.tray.AddComponent<Image>();
        Animate(game.tray, "Tray1", "Tray2");
        game.traySound = game.gameObject.AddComponent<AudioSource>();
        game.scannerLight = Make("Scanner", null, false);
        // The labels are kept as GameObjects, and each starts with the text 0.
        game.itemPriceText = Label("ItemPrice").gameObject;
        game.totalBillText = Label("TotalBill").gameObject;
        game.CustomerPaidCashText = Label("PaidCash").gameObject;
        game.RemainingBalanceText = Label("Change").gameObject;

        var calculator = Make("Calculator").AddComponent<Calculator>();
        game.miniCalculator = calculator.gameObject;
        // The calculator is scaled to nothing at first, so the scale tween on the next line makes
        // it grow into view.
        game.miniCalculator.transform.localScale = Zero;
        Tween<TweenScale>(game.miniCalculator, Zero, One, 0.3f);
        // This builds twelve keys in order: the ten digits, then Plus and Total. Each foreach pass
        // has its own key variable, so each lambda hands the calculator the key that was actually
        // clicked.
        foreach (var name in "0123456789".Select(c => c.ToString()).Concat(new[] { "Plus", "Total" }))
        {
            var key = Make(name, game.miniCalculator);
            // The keys start out not interactable.
            Wire(key, () => calculator.InputFromCalculator(key), false);
            Make("Hint", key, false);
        }
        // These two labels start empty rather than at 0.
        calculator.CalculatorScreen = Label("CalculatorScreen", game.miniCalculator, "");
        calculator.ScreenText = Label("ScreenText", game.miniCalculator, "");
        calculator.ItemOnTray = game.ItemOnTray;

        game.Wallet = Make("Wallet", null, false);
        // Hint index 1 is correct because the Note made on the next line is child 0 and the Hint
        // after it is child 1, so those two lines must keep their order.
        Wire(game.Wallet, OffThen(game.Wallet, 1, game.GenerateCash));
        game.CurrencyArray = new[] { Slide(Make("Note", game.Wallet)) };
        Make("Hint", game.Wallet);
        game.Drawer = Make("Drawer", null, false);
        Tween<TweenScale>(game.Drawer, Zero, One, 0.3f);
        // Each coin is an inactive, interactable button in the Drawer, with a child named Coin
        // that slides up from Below.
        game.CoinsDollars = new[] { Coin(game.Drawer, "Coin1", game.PayOneDollar), Coin(game.Drawer, "Coin2", game.PayTwoDollars), Coin(game.Drawer, "Coin5", game.PayFiveDollars) };
        game.CoinsParticles = Make("CoinsParticles").AddComponent<ParticleSystem>();
        game.CoinsParticlesSound = game.gameObject.AddComponent<AudioSource>();
        // This scene gets its own GamePlayerPrefs, with only cash turned on and its own Cash
        // label.
        var prefs = Make("GamePlayerPrefs").AddComponent<GamePlayerPrefs>();
        prefs.isUsingCash = true;
        prefs.m_Cash = Label("Cash");

        var ui = Make("UIHelper").AddComponent<UIHelper>();
        ui.waitToTimeScaleZero = 0.5f;
        ui.audioSource = ui.gameObject.AddComponent<AudioSource>();
        ui.gamePlay = ui.gameObject.AddComponent<AudioSource>();
        // isPlaying is already true before any script in the scene wakes.
        ui.gamePlay.Play();
        ui.btnClick = new AudioClip { name = "Click" };
        ui.popUp = new AudioClip { name = "PopUp" };
        ui.fail = new AudioClip { name = "Fail" };
        ui.success = new AudioClip { name = "Success" };
        ui.RateUsLink = "https://store.example/apps/details?id=game-id";
        ui.objectivePopup = Popup("ObjectivePopup", ("Close", ui.CloseObjectivePressedTimeDelay));
        ui.pausePopup = Make("PausePopup", null, false);
        var box = Slide(Make("PauseBox", ui.pausePopup));
        Button("Resume", ui.ResumeDelay, box);
        Button("Restart", ui.RestartDelay, box);
        Button("Home", ui.PauseHomeDelay, box);
        ui.successPopUp = Popup("SuccessPopup", ("Next", ui.NextDelay), ("Home", ui.HomeDelay));
        ui.Stars = new[] { Make("Star1", ui.successPopUp, false), Make("Star2", ui.successPopUp, false), Make("Star3", ui.successPopUp, false) };
        // Buttons named Restart and Home also exist under PauseBox and SuccessPopup. Host.Click
        // takes the first active one in creation order, so the shared names matter only while two
        // of these panels are shown at once.
        ui.failPopUp = Popup("FailPopup", ("Restart", ui.RestartDelay), ("Home", ui.HomeDelay));
        ui.revivePopup = Popup("RevivePopup", ("Video", ui.VideoPressedDelay), ("NoThanks", ui.CloseVideoPressedDelay));
        ui.rateUsPopup = Popup("RateUsPopup", ("Rate", ui.RatePressed), ("Later", ui.RateLaterPressed));
        Button("Pause", ui.Pause);
        ui.FadeOutImage = Make("FadeOut", null, false);
    }

    static void Shop()
    {
        // Pistol starts active, and the other two weapons start hidden.
        var shop = Make("WeaponManager").AddComponent<WeaponManager>();
        shop.audioSource = shop.gameObject.AddComponent<AudioSource>();
        shop.BtnClick = new AudioClip { name = "Click" };
        shop.PopUp = new AudioClip { name = "PopUp" };
        shop.OnBackLevelLoad = "MainMenu";
        shop.OnNextLevelLoad = "LevelSelection";
        shop.Weapons = new[] { Make("Pistol"), Make("Rifle", null, false), Make("Shotgun", null, false) };
        // The upgrade buttons show once Upgrades has loaded the stats into the sliders.
        (shop.Ammo, shop.AmmoBtn) = Stat("Ammo", shop.UpgradeAmmo);
        (shop.MaxAmmo, shop.MaxAmmoBtn) = Stat("MaxAmmo", shop.UpgradeMaxAmmo);
        (shop.BulletsPerClip, shop.BulletsPerClipBtn) = Stat("BulletsPerClip", shop.UpgradeBulletsPerClip);
        (shop.BulletsToReload, shop.BulletsToReloadBtn) = Stat("BulletsToReload", shop.UpgradeBulletToReload);
        (shop.Damage, shop.DamageBtn) = Stat("Damage", shop.UpgradeDamage);
        (shop.Range, shop.RangeBtn) = Stat("Range", shop.UpgradeRange);
        (shop.Force, shop.ForceBtn) = Stat("Force", shop.UpgradeForce);
        Button("Upgrades", shop.WeaponProperties);
        Button("NextWeapon", shop.NextWeapon);
        Button("PreviousWeapon", shop.PreviousWeapon);
        shop.priceText = Label("Price");
        shop.cashText = Label("CashText");
        shop.BuyBtn = Button("BuyBtn", shop.BuyPressed);
        // LockBtn has no Button component, so Host.Click cannot press it.
        shop.LockBtn = Make("LockBtn");
        shop.NextBtn = Button("NextBtn", shop.NextDelay);
        Button("Back", shop.BackDelay);
        Button("Store", shop.StorePressed);
        shop.StoreDialog = Popup("StoreDialog", ("CloseStore", shop.CloseStorePressedDelay));
        shop.NotEnoughCashDialog = Popup("NotEnoughCashDialog", ("GetCash", shop.NotEnoughCash), ("CloseNotEnoughCash", shop.CloseNotEnoughCashPressedDelay));
        shop.FadeOutImage = Make("FadeOut", null, false);
    }

    /// <summary>
    /// An object without a parent is a root, and Host.Show lists the roots when no name is given.
    /// An inactive parent hides all of its children through activeInHierarchy.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        // Children keep the order in which they were made, which GetChild and OffThen rely on.
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    static Text Label(string name, GameObject parent = null, string text = "0")
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Wire(GameObject target, Action onClick, bool interactable = true)
    {
        var button = target.AddComponent<Button>();
        button.interactable = interactable;
        // A null handler leaves the button clickable but with no listener.
        if (onClick != null)
            button.onClick.AddListener(onClick);
    }

    static GameObject Button(string name, Action onClick, GameObject parent = null, bool interactable = true, bool active = true)
    {
        var button = Make(name, parent, active);
        Wire(button, onClick, interactable);
        return button;
    }

    /// <summary>
    /// What the button's own Inspector wiring does where a script switches the button and its hint
    /// back on and no code switches them off: both off, then the handler, which may switch them on.
    /// </summary>
    static Action OffThen(GameObject target, int hint, Action handler) => () =>
    {
        // When clicked, the target needs a Button added by Wire and at least hint + 1 children, or
        // GetChild throws.
        target.GetComponent<Button>().interactable = false;
        target.transform.GetChild(hint).gameObject.SetActive(false);
        // The handler runs last so that it can switch the button and its hint back on.
        handler();
    };

    /// <summary>
    /// The popup starts inactive, so its buttons cannot be clicked until a script shows it.
    /// </summary>
    static GameObject Popup(string name, params (string name, Action onClick)[] buttons)
    {
        var popup = Make(name, null, false);
        foreach (var button in buttons)
            Button(button.name, button.onClick, popup);
        return popup;
    }

    static GameObject Coin(GameObject drawer, string name, Action pay)
    {
        var coin = Button(name, pay, drawer, true, false);
        // The slide tween goes on the child named Coin, not on the button itself.
        Slide(Make("Coin", coin));
        return coin;
    }

    static (Slider, GameObject) Stat(string name, Action upgrade) =>
        (Make(name).AddComponent<Slider>(), Button(name + "Btn", upgrade, null, true, false));

    static void Animate(GameObject target, params string[] frames)
    {
        var animation = target.AddComponent<SpriteAnimation>();
        // The animation is disabled, so Host skips its Update until a script enables it. Once
        // running at 8 frames a second, a time of 0.3 s gives frame (int)2.4 % 2 = 0.
        animation.enabled = false;
        animation.frames = frames.Select(frame => new Sprite { name = frame }).ToArray();
    }

    /// <summary>A tween that waits to be played, as the scripts play each one themselves.</summary>
    static void Tween<T>(GameObject target, Vector3 from, Vector3 to, float duration, Action onFinished = null) where T : Tweener, new()
    {
        var tween = target.AddComponent<T>();
        // The tween is disabled so that Host.Frame does not run its Update; PlayForward or
        // PlayReverse switches it on.
        tween.enabled = false;
        tween.from = from;
        tween.to = to;
        tween.duration = duration;
        // When no callback is given this stays null, and Tweener then skips it.
        tween.onFinished = onFinished;
    }

    static GameObject Slide(GameObject target)
    {
        Tween<TweenPosition>(target, Below, Zero, 0.5f);
        return target;
    }
}
