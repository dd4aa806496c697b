/*
 * Keeps five currency balances in PlayerPrefs under the key names in Constants. On Start, each
 * currency enabled by its isUsing flag is created with a starting amount when its key is missing,
 * and Cash is also written to m_Cash. After that, the Add and Sub methods change the stored
 * integers by a count. The static Instance is assigned in Start, so other scripts reach the wallet
 * only after this object has started.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayerPrefs : MonoBehaviour
{
    public static GamePlayerPrefs Instance;


    public bool isUsingGem;
    public bool isUsingCash;
    public bool isUsingGold;
    public bool isUsingDiamond;
    public bool isUsingPoints;


    public Text m_Diamond;
    public Text m_Cash;
    public Text m_Points;
    public Text m_Gem;
    /// <summary>
    /// Only m_Cash is written in this class; the other text fields are not set here.
    /// </summary>
    public Text m_Gold;
    // Use this for initialization
    void Start()
    {
        Instance = this;
        if (isUsingGem)
        {
            // A currency whose isUsing flag is off is not seeded and reads back as 0 until
            // something stores it.
            Gem();
        }

        if (isUsingCash)
        {
            Cash();
            ShowCash(); 
        }

        if (isUsingGold)
        {
            Gold();
        }

        if (isUsingDiamond)
        {
            Diamond();
        }


        if (isUsingPoints)
        {
            Points();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClearData() {
        // Removes every PlayerPrefs key, including the currencies, the unlocked-level count and
        // the star counts; currencies are seeded again only when Start next runs.
        PlayerPrefs.DeleteAll();
    }

    public void ShowCash()
    {
        // GetInt returns 0 for a missing key, so this shows 0 when Cash was never seeded.
        m_Cash.text = PlayerPrefs.GetInt(Constants.Cash).ToString();
    }



    public void Gold()
    {
        // Seeds the starting amount only when the key is missing (Gold 100, Diamond 200, Gem 300,
        // Cash 0, Points 500 in the methods below); an existing balance is written back unchanged
        // and logged.
        if (!PlayerPrefs.HasKey(Constants.Gold))
        {
            PlayerPrefs.SetInt(Constants.Gold, 100);
			print("Gold"+ PlayerPrefs.GetInt(Constants.Gold));
        }
        else
        {
            PlayerPrefs.SetInt(Constants.Gold, PlayerPrefs.GetInt(Constants.Gold));
			print("Gold"+ PlayerPrefs.GetInt(Constants.Gold));
        }
    }

    public void Diamond()
    {
        if (!PlayerPrefs.HasKey(Constants.Diamond))
        {
            PlayerPrefs.SetInt(Constants.Diamond, 200);
			print("Diamond"+ PlayerPrefs.GetInt(Constants.Diamond));
        }
        else
        {
            PlayerPrefs.SetInt(Constants.Diamond, PlayerPrefs.GetInt(Constants.Diamond));
			print("Diamond"+ PlayerPrefs.GetInt(Constants.Diamond));
        }
    }

    public void Gem()
    {
        if (!PlayerPrefs.HasKey(Constants.Gem))
        {
            PlayerPrefs.SetInt(Constants.Gem, 300);
			print("Gem"+ PlayerPrefs.GetInt(Constants.Gem));
        }
        else
        {
            PlayerPrefs.SetInt(Constants.Gem, PlayerPrefs.GetInt(Constants.Gem));
			print("Gem"+ PlayerPrefs.GetInt(Constants.Gem));
        }
    }

    public void Cash()
    {
        if (!PlayerPrefs.HasKey(Constants.Cash))
        {
            PlayerPrefs.SetInt(Constants.Cash, 0);
			print("Cash"+ PlayerPrefs.GetInt(Constants.Cash));
        }
        else
        {
            PlayerPrefs.SetInt(Constants.Cash, PlayerPrefs.GetInt(Constants.Cash));
			print("Cash"+ PlayerPrefs.GetInt(Constants.Cash));
        }
    }

    public void Points()
    {
        if (!PlayerPrefs.HasKey(Constants.Points))
        {
            PlayerPrefs.SetInt(Constants.Points, 500);
			print("Points" + PlayerPrefs.GetInt(Constants.Points));
        }
        else
        {
            PlayerPrefs.SetInt(Constants.Points, PlayerPrefs.GetInt(Constants.Points));
			print("Points" + PlayerPrefs.GetInt(Constants.Points));
        }
    }




    /// <summary>
    /// Reads the stored value, adds count and writes the result back, so a missing key counts as 0.
    /// </summary>
    public void AddGem(int count)
    {
        PlayerPrefs.SetInt(Constants.Gem, PlayerPrefs.GetInt(Constants.Gem) + count);
		print("Gem"+ PlayerPrefs.GetInt(Constants.Gem));
    }


    public void SubGem(int count)
    {
        // No lower bound is applied: SubGem(400) on a balance of 300 stores -100, so callers must
        // check the balance before spending.
        PlayerPrefs.SetInt(Constants.Gem, PlayerPrefs.GetInt(Constants.Gem) - count);
		print("Gem"+ PlayerPrefs.GetInt(Constants.Gem));
    }



    public void AddGold(int count)
    {
        PlayerPrefs.SetInt(Constants.Gold, PlayerPrefs.GetInt(Constants.Gold) + count);
		print("Gold"+ PlayerPrefs.GetInt(Constants.Gold));
    }

    public void SubGold(int count)
    {
        PlayerPrefs.SetInt(Constants.Gold, PlayerPrefs.GetInt(Constants.Gold) - count);
		print("Gold"+ PlayerPrefs.GetInt(Constants.Gold));
    }


    public void AddDiamond(int count)
    {
        PlayerPrefs.SetInt(Constants.Diamond, PlayerPrefs.GetInt(Constants.Diamond) + count);
		print("Diamond"+ PlayerPrefs.GetInt(Constants.Diamond));
    }

    public void SubDiamond(int count)
    {
        PlayerPrefs.SetInt(Constants.Diamond, PlayerPrefs.GetInt(Constants.Diamond) - count);
		print("Diamond"+ PlayerPrefs.GetInt(Constants.Diamond));
    }



    public void AddCash(int count)
    {
        // m_Cash is not refreshed here; call ShowCash to display the new amount, so a stored 20
        // followed by AddCash(50) shows 70.
        PlayerPrefs.SetInt(Constants.Cash, PlayerPrefs.GetInt(Constants.Cash) + count);
		print("Cash"+ PlayerPrefs.GetInt(Constants.Cash));
    }


    public void SubCash(int count)
    {
        PlayerPrefs.SetInt(Constants.Cash, PlayerPrefs.GetInt(Constants.Cash) - count);
		print("Cash"+ PlayerPrefs.GetInt(Constants.Cash));
    }

    public void AddPoints(int count)
    {
        PlayerPrefs.SetInt(Constants.Points, PlayerPrefs.GetInt(Constants.Points) + count);
		print("Points" + PlayerPrefs.GetInt(Constants.Points));
    }

    public void SubPoints(int count)
    {
        PlayerPrefs.SetInt(Constants.Points, PlayerPrefs.GetInt(Constants.Points) - count);
		print("Points" + PlayerPrefs.GetInt(Constants.Points));
    }



}
