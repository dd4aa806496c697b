/*
 * Drives an on-screen calculator for ringing up an order. SetPrice arms the button for the first
 * digit of a price. InputFromCalculator checks each press against the expected digits and then
 * arms either Plus or Total. Total shows the running sum and schedules cash to copy it to the bill
 * text. TotalAmount, Size and ItemCounter carry over between these calls, and CheckHand hides the
 * hint children after the first Plus or Total press.
 */
using UnityEngine;
using UnityEngine.UI;

public class Calculator : MonoBehaviour {

    public static Calculator Instance;
    public int digit1;
    public int digit2;

    public int TotalAmount;
    public int ItemCounter;
    public int Size;
    public bool CheckHand;

    public Text CalculatorScreen;
    public Text ScreenText;
    public GameObject ItemOnTray;

    // Use this for initialization
    void Start () {
        TotalAmount = 0;
        ItemCounter = 0;
        Instance = this;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetPrice(int price)
    {
        Debug.Log(SelectedLevelCustomers.Instance.currentOrder);
        Debug.Log("Set Price");
        if (Size == 0) {
            // Size is fixed once per order as currentOrder + 1 and stays until Total resets it to
            // 0, so a currentOrder of 1 means a two-item order.
            Size = SelectedLevelCustomers.Instance.currentOrder + 1;
        }

        // Splits the price into tens and units: 35 gives 3 and 5, and 7 gives 0 and 7, which
        // ScreenText shows as 07.
        digit1 = price / 10;
        digit2 = price % 10;
        transform.Find(digit1.ToString()).gameObject.GetComponent<Button>().interactable = true;
        if (CheckHand == false)
        {
            // Child 0 of each calculator button is its hint marker, shown only while CheckHand is
            // false.
            transform.Find(digit1.ToString()).gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }


        // For a non-negative price this adds the price itself; only Start sets the total back to
        // 0.
        TotalAmount = TotalAmount + (digit1 * 10 + digit2);
        Debug.Log("Latest Total" + TotalAmount);
        ScreenText.text=  digit1 + string.Empty + digit2;
    }

    public void InputFromCalculator(GameObject number)
    {

        // With both digits alike, a press of the digit that already ends the screen is the second.
        if (number.transform.name == digit1.ToString() && !CalculatorScreen.text.EndsWith(number.transform.name))
        {
            Debug.Log("First Input Matched");
            number.GetComponent<Button>().interactable = false;
            number.transform.GetChild(0).gameObject.SetActive(false);
            CalculatorScreen.text = CalculatorScreen.text + number.transform.name;
            transform.Find(digit2.ToString()).gameObject.GetComponent<Button>().interactable = true;
            if (CheckHand == false)
            {
                transform.Find(digit2.ToString()).gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
        else if (number.transform.name == digit2.ToString())
        {
            Debug.Log("Second Input Matched");
            number.GetComponent<Button>().interactable = false;
            number.transform.GetChild(0).gameObject.SetActive(false);
            CalculatorScreen.text = CalculatorScreen.text + number.transform.name;
            // ItemCounter counts Plus presses, so with Size 2 the first item arms Plus (0 + 1 ≠ 2)
            // and the second arms Total (1 + 1 = 2).
            if (ItemCounter+1 == Size) {
                transform.Find("Total").gameObject.GetComponent<Button>().interactable = true;
                if (CheckHand == false)
                {
                    transform.Find("Total").gameObject.transform.GetChild(0).gameObject.SetActive(true);
                }
            }
             else
            {
                transform.Find("Plus").gameObject.GetComponent<Button>().interactable = true;
                if (CheckHand == false)
                {
                    transform.Find("Plus").gameObject.transform.GetChild(0).gameObject.SetActive(true);
                }
            }
           

        }
        else
        {
            number.GetComponent<Button>().interactable = false;
            number.transform.GetChild(0).gameObject.SetActive(false);
            // From this press on, digit, Plus and Total hints stay hidden for the rest of the run.
            CheckHand = true;
            if (number.transform.name == "Total")
            {
                CalculatorScreen.text = string.Empty;
                Debug.Log("Total Button is pressed");
                ScreenText.text = TotalAmount.ToString();
                // Size and ItemCounter go back to 0 so the next SetPrice starts a new order.
                Size = 0;
                ItemCounter =0;
                Invoke("cash", 1.2f);
            }
            else
            {
                CalculatorScreen.text = CalculatorScreen.text + "+";
                ItemCounter++;
            }
            // For Plus and Total alike, the calculator tween plays backwards and the tray item
            // becomes pressable again with its hint shown, whatever CheckHand holds.
            GetComponent<TweenScale>().PlayReverse();
            ItemOnTray.GetComponent<Button>().interactable = true;
            ItemOnTray.transform.GetChild(0).gameObject.SetActive(true);
        }
        
    }

    // Called by name 1.2 seconds after Total: the order's total goes on to the bill display.
    void cash()
    {
        SelectedLevelCustomers.Instance.totalBillText.GetComponent<Text>().text = TotalAmount.ToString();
    }

}
