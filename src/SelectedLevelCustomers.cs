/*
 * Runs one level of a checkout game in which customers arrive one at a time, each with an order of
 * one to three distinct items, while a patience bar drains. GenerateOrder draws item IDs into
 * shared Constants fields. The player then moves each item through tray, scanner and Calculator
 * until ItemDelivered completes the order. CustomerServed fixes the bill, and GenerateCash and the
 * coin buttons count the change down to zero. Either CustomerSuccessfullyServed or an empty
 * patience bar sends the customer away, and NextCustomer then brings another customer or ends the
 * level by completion, revive or failure.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
/// <summary>
/// Per-level settings, read at index Constants.LevelNumber - 1: how many customers come, and the
/// divisor that slows the patience drain.
/// </summary>
[System.Serializable]
public class Customers
{
    public int totalCustomer;
    public int patienceDividerValue;
}

/// <summary>
/// One sellable item: the sprite placed in order slots and on the tray, plus its basket button. The
/// item's index in itemsArray is the ID drawn by GenerateOrder.
/// </summary>
[System.Serializable]
public class Items
{
    public Sprite farmItems;
    public GameObject basketItems;
}

public class SelectedLevelCustomers : MonoBehaviour
{
    /// <summary>
    /// Static handle to this component, assigned in Start.
    /// </summary>
    public static SelectedLevelCustomers Instance;
    public GameObject health;
    /// <summary>
    /// Copied from the level's patienceDividerValue for each customer; a larger value drains the
    /// bar more slowly.
    /// </summary>
    public int patienceDivider;
    public GameObject currentCustomer;
    /// <summary>
    /// Index of the chosen customer sprite. It also selects which SpriteAnimation on
    /// currentCustomer runs, so those components must follow the order of customerType.
    /// </summary>
    public int customerNumber;
    public Sprite[] customerType;
    public Customers[] levelsArray;
    public Text totalCustomersText;
    public Text totalVisitingCustomersText;

    //Games Data
    public GameObject[] orderType;
    /// <summary>
    /// Order size minus one (0, 1 or 2); ItemDelivered and the cash reward both branch on it.
    /// </summary>
    public int currentOrder;
    /// <summary>
    /// Order slots: slot 0 for a one-item order, slots 1 and 2 for two items, slots 3 to 5 for
    /// three.
    /// </summary>
    public GameObject[] itemsPlaceArray;
    public Items[] itemsArray;
    public GameObject[] BasketsArray;
    public GameObject ItemOnTray;
    public GameObject tray;
    public AudioSource traySound;
    public GameObject scannerLight;
    public GameObject itemPriceText;
    public int itemPrice;
    public GameObject totalBillText;
    public int totalBill;
    public GameObject CustomerPaidCashText;
    public int CustomerPaidCash;
    public GameObject RemainingBalanceText;
    public int RemainingBalance;
    public GameObject miniCalculator;
    bool isOneTimePressed;
    public Sprite itemDone;
   
    public AudioSource itemDoneSound;
    /// <summary>
    /// Deliveries so far for the current two-item and three-item order.
    /// </summary>
    private int counter1, counter2;
    /// <summary>
    /// ID of the item on the tray, matched against the drawn IDs when the item is delivered.
    /// </summary>
    private int itemID;

    //Currency
    public GameObject[] CurrencyArray;
    public GameObject Wallet;
    public GameObject Drawer;
    /// <summary>
    /// Change buttons worth 1, 2 and 5 in that order, matching PayOneDollar, PayTwoDollars and
    /// PayFiveDollars.
    /// </summary>
    public GameObject []CoinsDollars;
   
    /// <summary>
    /// Make each star loss in Patience happen once: the first flag is for dropping below half, the
    /// second for dropping below a quarter.
    /// </summary>
    bool oneTimeCheck,oneTimeCheck1;
    public ParticleSystem CoinsParticles;
    public AudioSource CoinsParticlesSound;
    private void Start()
    {

        // The level's shared counters start at three stars and zero customers before the first
        // customer is brought.
        Constants.StarCount = 3;
        Constants.customerCount = 0;
        Constants.ServedCustomersCount = 0;
        Instance = this;
        // LevelNumber counts from 1, so level 3 reads levelsArray[2].
        totalCustomersText.text = levelsArray[Constants.LevelNumber - 1].totalCustomer.ToString();
        BringCustomer();
    }
    public void BringCustomer()
    {
        // The first TweenPosition brings the customer in; the second is played when the customer
        // leaves, in Patience and in CustomerSuccessfullyServed.
        currentCustomer.GetComponents<TweenPosition>()[0].enabled = true;
        currentCustomer.GetComponents<TweenPosition>()[0].ResetToBeginning();
        currentCustomer.GetComponents<TweenPosition>()[0].PlayForward();

        if (Constants.customerCount <= levelsArray[Constants.LevelNumber - 1].totalCustomer)
        {
            // The integer Random.Range excludes its upper bound, so customerType.Length as the
            // bound lets every sprite be picked.
            customerNumber = Random.Range(0, customerType.Length);
            currentCustomer.GetComponent<Image>().sprite = customerType[customerNumber];
            currentCustomer.GetComponents<SpriteAnimation>()[customerNumber].enabled = true;
            totalVisitingCustomersText.text = Constants.customerCount.ToString();
        }

        // Each customer starts with a full bar, so this test passes and the drain is scheduled.
        health.transform.GetChild(0).GetComponent<Image>().fillAmount = 1.0f;
        patienceDivider = levelsArray[Constants.LevelNumber - 1].patienceDividerValue;
        if (health.transform.GetChild(0).GetComponent<Image>().fillAmount != 0)
        {
            // Patience starts after 2 seconds and then runs every 0.1 seconds until the bar
            // reaches zero or the customer is served.
            InvokeRepeating("Patience", 2f, 0.1f);
         }

        // The order is drawn at once, while the arrival tween is still playing.
        GenerateOrder();
    }
    public void Patience()
    {
        // Each tick removes 0.05 / patienceDivider. With a divider of 2 that is 0.025, so a full
        // bar empties in 40 ticks, about 4 seconds after the 2 second delay. The float numerator
        // keeps the result from rounding to zero.
        health.transform.GetChild(0).GetComponent<Image>().fillAmount-= 0.05f/ patienceDivider;
        // These checks are chained with else, so the quarter mark can only cost a star on a tick
        // after the half mark already has.
        if (health.transform.GetChild(0).GetComponent<Image>().fillAmount <0.5f && !oneTimeCheck)
        {
            Debug.Log("Less than point five");
            Constants.StarCount--;
            Debug.Log(Constants.StarCount);
            oneTimeCheck = true;
        }
        else if (health.transform.GetChild(0).GetComponent<Image>().fillAmount < 0.25f && !oneTimeCheck1)
        {
            Debug.Log("Less than point TWO FIVE");
            Constants.StarCount--;
            Debug.Log(Constants.StarCount);
            oneTimeCheck1 = true;
        }
            // Image clamps fillAmount to the range 0 to 1, so the drain lands on exactly 0 and
            // this equality can match.
            if (health.transform.GetChild(0).GetComponent<Image>().fillAmount == 0f)
        {
            // Stopping the repeat ends the drain before the customer is sent out and the
            // calculator, wallet and drawer are cleared.
            CancelInvoke("Patience");
            currentCustomer.GetComponents<SpriteAnimation>()[customerNumber].enabled=false;
            currentCustomer.GetComponents<TweenPosition>()[1].enabled=true;
            currentCustomer.GetComponents<TweenPosition>()[1].ResetToBeginning();
            currentCustomer.GetComponents<TweenPosition>()[1].PlayForward();
          
            miniCalculator.GetComponent<TweenScale>().PlayReverse();
            // A customer who walks out leaves no half-done order, item or payment for the next one.
            counter1 = 0;
            counter2 = 0;
            isOneTimePressed = false;
            itemsArray[Constants.randomNumber0].basketItems.GetComponent<Button>().interactable = false;
            itemsArray[Constants.randomNumber1].basketItems.GetComponent<Button>().interactable = false;
            itemsArray[Constants.randomNumber2].basketItems.GetComponent<Button>().interactable = false;
            miniCalculator.GetComponent<Calculator>().TotalAmount = 0;
            miniCalculator.GetComponent<Calculator>().Size = 0;
            miniCalculator.GetComponent<Calculator>().ItemCounter = 0;
            miniCalculator.GetComponent<Calculator>().CalculatorScreen.text = string.Empty;
            Wallet.SetActive(false);
            Wallet.GetComponent<Button>().interactable = true;
            Wallet.transform.GetChild(1).gameObject.SetActive(true);
            Drawer.SetActive(false);
        }
    }
    public void NextCustomer()
    {
        // Every order panel is hidden so that GenerateOrder shows only the new one.
        for (int a = 0; a < orderType.Length; a++)
        {
            orderType[a].SetActive(false);

        }
        Constants.customerCount += 1;
        totalVisitingCustomersText.text = Constants.customerCount.ToString();
        // With 5 customers in a level, counts 1 to 4 bring another customer. At 5, all 5 served
        // completes the level; 4 served with a rewarded video available and not yet shown offers a
        // revive; anything else fails.
        if (Constants.customerCount < levelsArray[Constants.LevelNumber - 1].totalCustomer)
        {
            BringCustomer();


        }
        else if (Constants.ServedCustomersCount == levelsArray[Constants.LevelNumber - 1].totalCustomer)
        {
            UIHelper.Instance.levelCompleteFunction();
        }
        else if (levelsArray[Constants.LevelNumber - 1].totalCustomer - Constants.ServedCustomersCount == 1
            &&
            ConsoliAds.Instance.IsRewardedVideoAvailable(AdPlacement.LevelFailure)
           &&
            UIHelper.Instance.isRewardedVideoShown == false)
        {
            UIHelper.Instance.Revive();
        }
        else
        {
            UIHelper.Instance.levelFailFunction();
        }


    }
    public void GenerateOrder()
    {
        if (Constants.LevelNumber == 1)
        {
            // Random.Range(0, 0) returns 0, so level 1 always orders a single item.
            currentOrder = Random.Range(0,  0);
            orderType[currentOrder].SetActive(true);
            if (currentOrder == 0)
            {
                // Item IDs are drawn from 0 to 19, so itemsArray needs at least 20 entries.
                Constants.randomNumber0 = Random.Range(0, 20);
                itemsPlaceArray[0].GetComponent<Image>().sprite = itemsArray[Constants.randomNumber0].farmItems;
                itemsPlaceArray[0].GetComponent<Image>().SetNativeSize();
                // Only the ordered items' basket buttons become tappable; delivering an item turns
                // its button off again.
                itemsArray[Constants.randomNumber0].basketItems.GetComponent<Button>().interactable = true;

            }
        }
        // Levels 2 to 7 allow one- or two-item orders and levels 8 to 12 allow up to three. Any
        // other level number draws no order.
        if (Constants.LevelNumber >= 2 && Constants.LevelNumber <= 7)
        {
            currentOrder = Random.Range(0, 2);
            orderType[currentOrder].SetActive(true);
            if (currentOrder == 0)
            {
                Constants.randomNumber0 = Random.Range(0, 20);
                itemsPlaceArray[0].GetComponent<Image>().sprite = itemsArray[Constants.randomNumber0].farmItems;
                itemsPlaceArray[0].GetComponent<Image>().SetNativeSize();
                itemsArray[Constants.randomNumber0].basketItems.GetComponent<Button>().interactable = true;

            }
            if (currentOrder == 1)
            {
                Constants.randomNumber0 = Random.Range(0, 20);
                Constants.randomNumber1 = Random.Range(0, 20);
                // Redrawing until the IDs differ means a two-item order never lists the same item
                // twice.
                while (Constants.randomNumber1 == Constants.randomNumber0)
                {
                    Constants.randomNumber1 = Random.Range(0, 20);
                }
                itemsPlaceArray[1].GetComponent<Image>().sprite = itemsArray[Constants.randomNumber0].farmItems;
                itemsPlaceArray[2].GetComponent<Image>().sprite = itemsArray[Constants.randomNumber1].farmItems;
                itemsPlaceArray[1].GetComponent<Image>().SetNativeSize();
                itemsPlaceArray[2].GetComponent<Image>().SetNativeSize();
                itemsArray[Constants.randomNumber0].basketItems.GetComponent<Button>().interactable = true;
                itemsArray[Constants.randomNumber1].basketItems.GetComponent<Button>().interactable = true;

            }



        }
        if (Constants.LevelNumber >= 8 && Constants.LevelNumber <= 12)
        {
            currentOrder = Random.Range(0, 3);
            orderType[currentOrder].SetActive(true);
            if (currentOrder == 0)
            {
                Constants.randomNumber0 = Random.Range(0, 20);
                itemsPlaceArray[0].GetComponent<Image>().sprite = itemsArray[Constants.randomNumber0].farmItems;
                itemsPlaceArray[0].GetComponent<Image>().SetNativeSize();
                itemsArray[Constants.randomNumber0].basketItems.GetComponent<Button>().interactable = true;

            }
            if (currentOrder == 1)
            {
                Constants.randomNumber0 = Random.Range(0, 20);
                Constants.randomNumber1 = Random.Range(0, 20);
                while (Constants.randomNumber1 == Constants.randomNumber0)
                {
                    Constants.randomNumber1 = Random.Range(0, 20);
                }
                itemsPlaceArray[1].GetComponent<Image>().sprite = itemsArray[Constants.randomNumber0].farmItems;
                itemsPlaceArray[2].GetComponent<Image>().sprite = itemsArray[Constants.randomNumber1].farmItems;
                itemsPlaceArray[1].GetComponent<Image>().SetNativeSize();
                itemsPlaceArray[2].GetComponent<Image>().SetNativeSize();
                itemsArray[Constants.randomNumber0].basketItems.GetComponent<Button>().interactable = true;
                itemsArray[Constants.randomNumber1].basketItems.GetComponent<Button>().interactable = true;
            }
            if (currentOrder == 2)
            {
                Constants.randomNumber0 = Random.Range(0, 20);
                Constants.randomNumber1 = Random.Range(0, 20);
                while (Constants.randomNumber1 == Constants.randomNumber0)
                {
                    Constants.randomNumber1 = Random.Range(0, 20);
                }
                Constants.randomNumber2 = Random.Range(0, 20);
                // The third ID is redrawn until it differs from both earlier IDs.
                while (Constants.randomNumber1 == Constants.randomNumber2||Constants.randomNumber2== Constants.randomNumber0)
                {
                    Constants.randomNumber2 = Random.Range(0, 20);
                }
                itemsPlaceArray[3].GetComponent<Image>().sprite = itemsArray[Constants.randomNumber0].farmItems;
                itemsPlaceArray[4].GetComponent<Image>().sprite = itemsArray[Constants.randomNumber1].farmItems;
                itemsPlaceArray[5].GetComponent<Image>().sprite = itemsArray[Constants.randomNumber2].farmItems;
                itemsPlaceArray[3].GetComponent<Image>().SetNativeSize();
                itemsPlaceArray[4].GetComponent<Image>().SetNativeSize();
                itemsPlaceArray[5].GetComponent<Image>().SetNativeSize();
                itemsArray[Constants.randomNumber0].basketItems.GetComponent<Button>().interactable = true;
                itemsArray[Constants.randomNumber1].basketItems.GetComponent<Button>().interactable = true;
                itemsArray[Constants.randomNumber2].basketItems.GetComponent<Button>().interactable = true;
            }
            

        }

    }
    /// <summary>
    /// Shows one basket, slid in from its start position, and hides the other two; Vegetables and
    /// Flowers do the same for baskets 1 and 2.
    /// </summary>
    public void Fruits()
    {
        BasketsArray[0].SetActive(true);
        BasketsArray[0].GetComponent<TweenPosition>().ResetToBeginning();
        BasketsArray[0].GetComponent<TweenPosition>().PlayForward();
        BasketsArray[1].SetActive(false);
        BasketsArray[2].SetActive(false);

    }
    public void Vegetables()
    {
        BasketsArray[0].SetActive(false);
        BasketsArray[1].SetActive(true);
        BasketsArray[1].GetComponent<TweenPosition>().ResetToBeginning();
        BasketsArray[1].GetComponent<TweenPosition>().PlayForward();
        BasketsArray[2].SetActive(false);
    }
    public void Flowers()
    {
        BasketsArray[0].SetActive(false);
        BasketsArray[1].SetActive(false);
        BasketsArray[2].SetActive(true);
        BasketsArray[2].GetComponent<TweenPosition>().ResetToBeginning();
        BasketsArray[2].GetComponent<TweenPosition>().PlayForward();
    }
    /// <summary>
    /// isOneTimePressed is set by ItemPrice and cleared in ItemDelivered or when the customer walks
    /// out, so only one item can be on the tray at a time.
    /// </summary>
    public void OnClickItemOnTray(int ItemID)
    {
        if (isOneTimePressed==false)
        {
            itemID = ItemID;
            ItemOnTray.SetActive(true);
            ItemOnTray.GetComponent<TweenPosition>().ResetToBeginning();
            ItemOnTray.GetComponent<TweenPosition>().PlayForward();
            ItemOnTray.GetComponent<Image>().sprite = itemsArray[ItemID].farmItems;
            ItemOnTray.GetComponent<Image>().SetNativeSize();
            // The tray animation and sound run until StopTrayAndStartScanner stops them.
            tray.GetComponent<SpriteAnimation>().enabled = true;
            traySound.Play();
        }
    }
    /// <summary>
    /// Records the tapped item's price once per tray load and passes it to the Calculator.
    /// CustomerServed later reads the bill from that calculator's TotalAmount.
    /// </summary>
    public void ItemPrice(int price)
    {
        if (isOneTimePressed == false)
        {
            itemPrice = price;
            itemPriceText.GetComponent<Text>().text = price.ToString();
            miniCalculator.GetComponent<Calculator>().SetPrice(price);
            isOneTimePressed = true;
        }
        
    }
    public void StopTrayAndStartScanner()
    {
        traySound.Stop();
        tray.GetComponent<SpriteAnimation>().enabled = false;
        scannerLight.SetActive(true);
        // After one second the scanner light goes off and the calculator scales in.
        Invoke("ShowOnScreen",1);
    }
    public void ShowOnScreen()
    {
        scannerLight.SetActive(false);
        miniCalculator.GetComponent<TweenScale>().ResetToBeginning();
        miniCalculator.GetComponent<TweenScale>().PlayForward();
    }
    public void ItemDelivered()
    {
        ItemOnTray.SetActive(false);
        // A one-item order is complete on its first delivery.
        if (currentOrder==0)
        {
            itemsPlaceArray[0].GetComponent<Image>().sprite = itemDone;
            itemDoneSound.Play();
            itemsPlaceArray[0].GetComponent<Image>().SetNativeSize();
            CustomerServed();
            isOneTimePressed = false;
            itemsArray[Constants.randomNumber0].basketItems.GetComponent<Button>().interactable = false;

        }
        if (currentOrder == 1)
        {
            
            // The counter rises on every delivery, and the delivered ID picks the slot that shows
            // the done sprite. For example, with items 4 and 11 ordered, delivering 11 marks slot
            // 2 and counter1 becomes 1; delivering 4 then marks slot 1, counter1 reaches 2, and
            // the customer is served.
            counter1++;
            if (Constants.randomNumber0 == itemID)
            {
                itemsPlaceArray[1].GetComponent<Image>().sprite = itemDone;
                itemDoneSound.Play();
                itemsPlaceArray[1].GetComponent<Image>().SetNativeSize();
                itemsArray[Constants.randomNumber0].basketItems.GetComponent<Button>().interactable = false;
            }
            else if (Constants.randomNumber1 == itemID)
            {
                itemsPlaceArray[2].GetComponent<Image>().sprite = itemDone;
                itemDoneSound.Play();
                itemsPlaceArray[2].GetComponent<Image>().SetNativeSize();
                itemsArray[Constants.randomNumber1].basketItems.GetComponent<Button>().interactable = false;
            }
            if (counter1 == 2)
            {
                CustomerServed();
                // Counters are cleared when an order completes or its customer walks out.
                counter1 = 0;
            }
            // Clearing the flag lets the next item be put on the tray.
            isOneTimePressed = false;
        }
        if (currentOrder == 2)
        {
            // A three-item order is served on the third delivery, with slots 3 to 5 matched to the
            // three drawn IDs.
            counter2++;
            if (Constants.randomNumber0 == itemID)
            {
                itemsPlaceArray[3].GetComponent<Image>().sprite = itemDone;
                itemDoneSound.Play();
                itemsPlaceArray[3].GetComponent<Image>().SetNativeSize();
                itemsArray[Constants.randomNumber0].basketItems.GetComponent<Button>().interactable = false;
            }
            else if (Constants.randomNumber1 == itemID)
            {
                itemsPlaceArray[4].GetComponent<Image>().sprite = itemDone;
                itemDoneSound.Play();
                itemsPlaceArray[4].GetComponent<Image>().SetNativeSize();
                itemsArray[Constants.randomNumber1].basketItems.GetComponent<Button>().interactable = false;
            }
            else if (Constants.randomNumber2 == itemID)
            {
                itemsPlaceArray[5].GetComponent<Image>().sprite = itemDone;
                itemDoneSound.Play();
                itemsPlaceArray[5].GetComponent<Image>().SetNativeSize();
                itemsArray[Constants.randomNumber2].basketItems.GetComponent<Button>().interactable = false;
            }
            if(counter2 ==3 )
            {
                CustomerServed();
                counter2 = 0;
            }
            isOneTimePressed = false;
        }
    }
    public void CustomerServed()
    {
        Wallet.SetActive(true);
        CurrencyArray[0].GetComponent<TweenPosition>().ResetToBeginning();
        CurrencyArray[0].GetComponent<TweenPosition>().PlayForward();
        Drawer.SetActive(true);
        Drawer.GetComponent<TweenScale>().ResetToBeginning();
        Drawer.GetComponent<TweenScale>().PlayForward();
        // The bill is fixed here, once every item is delivered, from the calculator's running
        // total.
        totalBill =  Calculator.Instance.TotalAmount;
        // Change buttons and their coin children start hidden; ReturnRemainingAmount reveals the
        // ones that fit the balance.
        CoinsDollars[0].SetActive(false);
        CoinsDollars[1].SetActive(false);
        CoinsDollars[2].SetActive(false);
        CoinsDollars[0].transform.GetChild(0).gameObject.SetActive(false);
        CoinsDollars[1].transform.GetChild(0).gameObject.SetActive(false);
        CoinsDollars[2].transform.GetChild(0).gameObject.SetActive(false);

    }

    public void GenerateCash()
    {
        // A bill that is a multiple of 10, like 30, is paid exactly: no change is owed, so the
        // customer is served at once.
        CustomerPaidCash = totalBill%10;
        if(CustomerPaidCash>0)
        {
            // totalBill / 10 is integer division. A bill of 23 gives 2, plus 1 is 3, times 10 is
            // 30 paid, leaving 7 in change.
            CustomerPaidCash = (int)(Mathf.Round(totalBill / 10) + 1) * 10;
            CustomerPaidCashText.GetComponent<Text>().text = CustomerPaidCash.ToString();
            Debug.Log(CustomerPaidCash);
            Debug.Log(totalBill);
            RemainingBalance = CustomerPaidCash - totalBill;
            Debug.Log(CustomerPaidCash - totalBill);
            RemainingBalanceText.GetComponent<Text>().text = RemainingBalance.ToString();
            CurrencyArray[0].SetActive(true);
            // Showing the change buttons is left to ReturnRemainingAmount, which also ends the
            // sale once the balance is zero.
            ReturnRemainingAmount();

        }
        else
        {
            CustomerSuccessfullyServed();
        }
       

    }
    public void CashPaid()
    {
        // Uses itemPrice, the last scanned item's price, rather than totalBill.
        RemainingBalanceText.GetComponent<Text>().text = (CustomerPaidCash - itemPrice).ToString();
    }
    public void ReturnRemainingAmount()

    {
        // A button shows only while its value fits the balance. With 7 owed all three show. Paying
        // 5 leaves 2, and the 5 button hides. Paying 2 leaves 0, and the customer is served.
        if (RemainingBalance != 0)
        {
            if (RemainingBalance >= 5)
            {
                CoinsDollars[2].SetActive(true);
                CoinsDollars[1].SetActive(true);
                CoinsDollars[0].SetActive(true);
            }
            else if (RemainingBalance >= 2)
            {
                CoinsDollars[2].SetActive(false);
                CoinsDollars[1].SetActive(true);
                CoinsDollars[0].SetActive(true);
            }
            else if (RemainingBalance > 0)
            {
                CoinsDollars[2].SetActive(false);
                CoinsDollars[1].SetActive(false);
                CoinsDollars[0].SetActive(true);
            }


        }
        else
        {
            CustomerSuccessfullyServed();
        }
    }
    public void PayOneDollar()
    {
        // The balance is lowered before ReturnRemainingAmount runs, so the buttons shown match the
        // new amount and a zero balance ends the sale.
        RemainingBalance = RemainingBalance - 1;
        RemainingBalanceText.GetComponent<Text>().text = RemainingBalance.ToString();
        ReturnRemainingAmount();
        CoinsDollars[0].transform.GetChild(0).GetComponent<TweenPosition>().ResetToBeginning();
        CoinsDollars[0].transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
    }
    public void PayTwoDollars()
    {
        RemainingBalance = RemainingBalance - 2;
        RemainingBalanceText.GetComponent<Text>().text = RemainingBalance.ToString();
        ReturnRemainingAmount();
        CoinsDollars[1].transform.GetChild(0).GetComponent<TweenPosition>().ResetToBeginning();
        CoinsDollars[1].transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
    }
    public void PayFiveDollars()
    {
        RemainingBalance = RemainingBalance - 5;
        RemainingBalanceText.GetComponent<Text>().text = RemainingBalance.ToString();
        ReturnRemainingAmount();
        CoinsDollars[2].transform.GetChild(0).GetComponent<TweenPosition>().ResetToBeginning();
        CoinsDollars[2].transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
    }
    public void CustomerSuccessfullyServed()
    {
        // Stopping Patience first means the bar can no longer cost stars or send this customer out
        // a second time.
        CancelInvoke("Patience");
        CoinsDollars[0].SetActive(false);
        CoinsDollars[1].SetActive(false);
        CoinsDollars[2].SetActive(false);
        currentCustomer.GetComponents<SpriteAnimation>()[customerNumber].enabled = false;
        currentCustomer.GetComponents<TweenPosition>()[1].enabled = true;
        currentCustomer.GetComponents<TweenPosition>()[1].ResetToBeginning();
        currentCustomer.GetComponents<TweenPosition>()[1].PlayForward();
        // This count is what NextCustomer compares with the level's total to decide between
        // completion, revive and failure.
        Constants.ServedCustomersCount += 1;
        Debug.Log(Constants.ServedCustomersCount);
        Wallet.SetActive(false);
        Wallet.GetComponent<Button>().interactable = true;
        Wallet.transform.GetChild(1).gameObject.SetActive(true);
        // itemPrice is zeroed first, so the lines below reset all four money texts to 0.
        itemPrice = 0;
        itemPriceText.GetComponent<Text>().text = itemPrice.ToString();
        miniCalculator.GetComponent<Calculator>().TotalAmount=0;
        totalBillText.GetComponent<Text>().text = itemPrice.ToString();
        CustomerPaidCash = 0;
        CustomerPaidCashText.GetComponent<Text>().text = itemPrice.ToString();
        RemainingBalance = 0;
        RemainingBalanceText.GetComponent<Text>().text = itemPrice.ToString();
        Drawer.SetActive(false);


        // The reward is 15 per ordered item, so 15, 30 or 45.
        if (currentOrder == 0)
        {
            GamePlayerPrefs.Instance.AddCash(15);
        }
        if (currentOrder == 1)
        {
            GamePlayerPrefs.Instance.AddCash(30);
        }
        if (currentOrder == 2)
        {
            GamePlayerPrefs.Instance.AddCash(45);
        }
        // The cash display is refreshed after the reward, and the coin particles and sound play
        // last.
        GamePlayerPrefs.Instance.ShowCash();
        CoinsParticles.Play();
        CoinsParticlesSound.Play();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
