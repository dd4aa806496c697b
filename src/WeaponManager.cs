/*
 * Runs a weapon selection and upgrade screen. The selected index is kept in
 * Constants.WeaponNumber, and every change to it is followed by WeaponPrice, WeaponSetUp and
 * WeaponLocked, so the price label, the visible model and the buy/lock/next buttons all match.
 * Cash is read from PlayerPrefs under Constants.Cash: buying subtracts the price and saves, and
 * Update redraws the cash label every frame. Stats for weapons 0 and 1 are stored in PlayerPrefs,
 * seeded with defaults on first use, shown on one shared set of sliders, and raised in fixed steps
 * by the Upgrade methods. Handlers ending in Delay play a click and then call their counterpart
 * one second later.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WeaponManager : MonoBehaviour 
{
	/// <summary>
	/// Scene names passed to SceneManager.LoadScene by Back and Next, so each must match a scene
	/// included in the build.
	/// </summary>
	public string OnBackLevelLoad;
	public string OnNextLevelLoad;

	public GameObject FadeOutImage;

	public AudioSource audioSource;
	public AudioClip BtnClick;
	public AudioClip PopUp;

	public GameObject StoreDialog;
	public GameObject NotEnoughCashDialog;

	/// <summary>
	/// Weapon models indexed by Constants.WeaponNumber; WeaponSetUp shows exactly one of them, and
	/// NextWeapon and PreviousWeapon use Length to wrap the index.
	/// </summary>
	public GameObject[] Weapons;
	public Transform WeaponsInitialPosition;

	/// <summary>
	/// One set of sliders serves every weapon; WeaponProperties reloads their ranges and values for
	/// the current index.
	/// </summary>
	public Slider Ammo;
	public Slider MaxAmmo;
	public Slider BulletsPerClip;
	public Slider BulletsToReload;
	public Slider Damage;
	public Slider Range;
	public Slider Force;

	/// <summary>
	/// One upgrade button per slider, hidden whenever that slider's value equals its maxValue.
	/// </summary>
	public GameObject AmmoBtn;
	public GameObject MaxAmmoBtn;
	public GameObject BulletsPerClipBtn;
	public GameObject BulletsToReloadBtn;
	public GameObject RangeBtn;
	public GameObject ForceBtn;
	public GameObject DamageBtn;

	/// <summary>
	/// Price of the current weapon, written only by WeaponPrice and read by BuyPressed,
	/// WeaponLocked and WeaponUnlocked; it stays 0 until WeaponPrice first runs.
	/// </summary>
	private int price;
	public Text priceText;
	public Text cashText;
	public GameObject BuyBtn;
	public GameObject LockBtn;
	public GameObject NextBtn;

	// Use this for initialization
	void Start () 
	{
		// The selection resets to the first weapon on each load of this scene. WeaponPrice must
		// run before WeaponLocked because the lock check compares cash against price. Weapon
		// models are not toggled here, so they keep their scene-set active states until the player
		// cycles.
		Constants.WeaponNumber = 0;

		Debug.Log("Weapon Selected " + Constants.WeaponNumber);

		WeaponPrice();
		WeaponLocked();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape loads "MainMenu" immediately, without the one-second delay and without using
		// OnBackLevelLoad.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ButtonClickSound();
			Debug.Log("Escape Key Pressed");
			Application.LoadLevel("MainMenu");
		}	

		// Reading PlayerPrefs every frame keeps the label in step with any change to cash,
		// including purchases; GetInt returns 0 when no cash key exists yet.
		cashText.text = PlayerPrefs.GetInt(Constants.Cash).ToString();
	}

	public void Back()
	{
		SceneManager.LoadScene(OnBackLevelLoad);
	}

	public void BackDelay()
	{
		ButtonClickSound();
		// Invoke finds Back by its name string, so renaming Back silently stops the call. Invoke
		// also runs on scaled time, so it does not fire while Time.timeScale is 0.
		Invoke("Back",1.0f);
	}

	public void Next()
	{
		SceneManager.LoadScene(OnNextLevelLoad);
	}

	public void NextDelay()
	{
		// Same pattern as BackDelay: the click plays now and the scene loads one second later.
		ButtonClickSound();
		Invoke("Next",1.0f);
	}

	public void ButtonClickSound()
	{
		// The implicit bool test on audioSource counts a destroyed component as missing, as well
		// as null.
		if(audioSource && BtnClick != null)
		{
			audioSource.PlayOneShot(BtnClick);
		}
		else
		{
			Debug.Log("No Button Click Sound Found");
		}
	}

	public void PopUpSound()
	{
		if(audioSource && PopUp != null)
		{
			audioSource.PlayOneShot(PopUp);
		}
		else
		{
			Debug.Log("No Pop Up Sound Found");
		}
	}

	/// <summary>
	/// Both sounds play whether or not the purchase succeeds.
	/// </summary>
	public void BuyPressed()
	{
		ButtonClickSound();
		PopUpSound();

		// Having exactly the price is enough. Example: cash 25000 buying weapon 1 at 20000 leaves
		// 5000, and cash 20000 leaves 0.
		if(price <= PlayerPrefs.GetInt(Constants.Cash))
		{
			PlayerPrefs.SetInt(Constants.Cash,PlayerPrefs.GetInt(Constants.Cash) - price);

			cashText.text = PlayerPrefs.GetInt(Constants.Cash).ToString();

			// Save writes to disk now instead of on quit. The lock buttons are not refreshed here;
			// they only change on the next WeaponLocked call.
			PlayerPrefs.Save();
		}
		else if(NotEnoughCashDialog != null)
		{
			NotEnoughCashDialog.SetActive(true);
		}
		else
		{
			Debug.Log(" No Not Enough Cash Dialog Found");
		}
	}

	public void StorePressed()
	{
		ButtonClickSound();
		PopUpSound();

		if(StoreDialog != null)
		{
			StoreDialog.SetActive(true);
		}
		else
		{
			Debug.Log(" No Store Dialog Found");
		}

	}

	/// <summary>
	/// Despite its name, this opens StoreDialog, not NotEnoughCashDialog.
	/// </summary>
	public void NotEnoughCash()
	{
		ButtonClickSound();
		PopUpSound();

		if(StoreDialog != null)
		{
			StoreDialog.SetActive(true);
		}
		else
		{
			Debug.Log(" No Not Enough Cash Dialog Found");
		}

	}

	public void CloseStorePressed()
	{
		// FadeOutImage is switched on before the dialog hides, and nothing in this class switches
		// it off again.
		if(FadeOutImage != null)
		{
			FadeOutImage.SetActive(true);
		}

		if(StoreDialog != null)
		{
			StoreDialog.SetActive(false);
		}
		else
		{
			Debug.Log(" No Store Dialog Found");
		}
	}

	public void CloseStorePressedDelay()
	{
		ButtonClickSound();

		// The dialog stays open for the one second before CloseStorePressed runs.
		Invoke("CloseStorePressed",1.0f);
	}

	public void CloseNotEnoughCashPressed()
	{
		if(FadeOutImage != null)
		{
			FadeOutImage.SetActive(true);
		}

		if(NotEnoughCashDialog != null)
		{
			NotEnoughCashDialog.SetActive(false);
		}
		else
		{
			Debug.Log("No Not Enough Cash Dialog Found");
		}
	}
	
	public void CloseNotEnoughCashPressedDelay()
	{
		ButtonClickSound();
		
		Invoke("CloseNotEnoughCashPressed",1.0f);
	}

	public void NextWeapon()
	{
		ButtonClickSound();

		// Wraps forward. With three weapons, 2 becomes 3, which is reset to 0.
		Constants.WeaponNumber++;

		if(Constants.WeaponNumber >= Weapons.Length)
		{
			Constants.WeaponNumber = 0;
		}

		// Order matters: the price must be current before WeaponLocked compares it with cash.
		WeaponPrice();
		WeaponSetUp();

		Debug.Log("Weapon Number " + Constants.WeaponNumber);

		WeaponLocked();
	}

	public void PreviousWeapon()
	{
		ButtonClickSound();

		// Wraps backward. With three weapons, 0 becomes -1, which is set to 2.
		Constants.WeaponNumber--;
		
		if(Constants.WeaponNumber < 0)
		{
			Constants.WeaponNumber = Weapons.Length-1;
		}

		WeaponPrice();
		WeaponSetUp();

		Debug.Log("Weapon Number " + Constants.WeaponNumber);

		WeaponLocked();
	}

	public void WeaponLocked()
	{
		// The weapon is locked only when price is strictly greater than cash. Example: 9999 cash
		// locks weapon 0 at 10000, while 10000 unlocks it. When locked, Buy and the lock overlay
		// show and Next is hidden, so the player cannot move on with this weapon.
		if(price > PlayerPrefs.GetInt(Constants.Cash))
		{
			BuyBtn.SetActive(true);
			LockBtn.SetActive(true);
			NextBtn.SetActive(false);

			Debug.Log("Weapon " + Constants.WeaponNumber + " is locked");
		}
		else
		{
			WeaponUnlocked();
		}
	}

	public void WeaponUnlocked()
	{
		// The check is repeated, so calling this directly with too little cash changes no buttons.
		if(price <= PlayerPrefs.GetInt(Constants.Cash))
		{
			BuyBtn.SetActive(false);
			LockBtn.SetActive(false);
			NextBtn.SetActive(true);
			
			Debug.Log("Weapon " + Constants.WeaponNumber + " is locked");
		}
	}

	public void WeaponPrice()
	{
		// Only indices 0 to 2 have prices. Any other index leaves price and priceText as they were
		// for the previous weapon.
		if(Constants.WeaponNumber == 0)
		{
			price = 10000;
			priceText.text = price.ToString();
		}

		if(Constants.WeaponNumber == 1)
		{
			price = 20000;
			priceText.text = price.ToString();
		}

		if(Constants.WeaponNumber == 2)
		{
			price = 30000;
			priceText.text = price.ToString();
		}

	}

	public void WeaponSetUp()
	{		
		// Hiding every model first means only the selected one stays active. WeaponNumber must lie
		// between 0 and Length-1, or the indexing below throws.
		for(int i = 0; i < Weapons.Length; i++)
		{
			Weapons[i].SetActive(false);
		}

		Weapons[Constants.WeaponNumber].SetActive(true);
	}

	public void PropertiesPrefs()
	{
		// Only weapons 0 and 1 have stats; any other index writes nothing. A default is written
		// only when its key is missing, and existing keys are written back with their stored
		// value, so upgrades survive.
		switch(Constants.WeaponNumber)
		{
		case 0:
			//Weapon 0

			if(!PlayerPrefs.HasKey(Constants.Ammo0))
			{
				PlayerPrefs.SetInt(Constants.Ammo0,20);
				print("Ammo0" + PlayerPrefs.GetInt(Constants.Ammo0));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.Ammo0,PlayerPrefs.GetInt(Constants.Ammo0));
				print("Ammo0" + PlayerPrefs.GetInt(Constants.Ammo0));
			}

			if(!PlayerPrefs.HasKey(Constants.Force0))
			{
				PlayerPrefs.SetInt(Constants.Force0,150);
				print("Force0" + PlayerPrefs.GetInt(Constants.Force0));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.Force0,PlayerPrefs.GetInt(Constants.Force0));
				print("Force0" + PlayerPrefs.GetInt(Constants.Force0));
			}

			if(!PlayerPrefs.HasKey(Constants.Range0))
			{
				PlayerPrefs.SetInt(Constants.Range0,600);
				print("Range0" + PlayerPrefs.GetInt(Constants.Range0));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.Range0,PlayerPrefs.GetInt(Constants.Range0));
				print("Range0" + PlayerPrefs.GetInt(Constants.Range0));
			}

			if(!PlayerPrefs.HasKey(Constants.Damage0))
			{
				PlayerPrefs.SetInt(Constants.Damage0,50);
				print("Damage0" + PlayerPrefs.GetInt(Constants.Damage0));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.Damage0,PlayerPrefs.GetInt(Constants.Damage0));
				print("Damage0" + PlayerPrefs.GetInt(Constants.Damage0));
			}

			if(!PlayerPrefs.HasKey(Constants.BulletsPerClip0))
			{
				PlayerPrefs.SetInt(Constants.BulletsPerClip0,10);
				print("BulletsPerClip0" + PlayerPrefs.GetInt(Constants.BulletsPerClip0));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.BulletsPerClip0,PlayerPrefs.GetInt(Constants.BulletsPerClip0));
				print("BulletsPerClip0" + PlayerPrefs.GetInt(Constants.BulletsPerClip0));
			}

			if(!PlayerPrefs.HasKey(Constants.BulletsToReload0))
			{
				PlayerPrefs.SetInt(Constants.BulletsToReload0,20);
				print("BulletsToReload0" + PlayerPrefs.GetInt(Constants.BulletsToReload0));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.BulletsToReload0,PlayerPrefs.GetInt(Constants.BulletsToReload0));
				print("BulletsToReload0" + PlayerPrefs.GetInt(Constants.BulletsToReload0));
			}

			if(!PlayerPrefs.HasKey(Constants.MaxAmmo0))
			{
				PlayerPrefs.SetInt(Constants.MaxAmmo0,30);
				print("MaxAmmo0" + PlayerPrefs.GetInt(Constants.MaxAmmo0));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.MaxAmmo0,PlayerPrefs.GetInt(Constants.MaxAmmo0));
				print("MaxAmmo0" + PlayerPrefs.GetInt(Constants.MaxAmmo0));
			}
			break;
			
		case 1:
			//Weapon 1
			if(!PlayerPrefs.HasKey(Constants.Ammo1))
			{
				PlayerPrefs.SetInt(Constants.Ammo1,30);
				print("Ammo1" + PlayerPrefs.GetInt(Constants.Ammo1));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.Ammo1,PlayerPrefs.GetInt(Constants.Ammo1));
				print("Ammo1" + PlayerPrefs.GetInt(Constants.Ammo1));
			}

			if(!PlayerPrefs.HasKey(Constants.Force1))
			{
				PlayerPrefs.SetInt(Constants.Force1,200);
				print("Force1" + PlayerPrefs.GetInt(Constants.Force1));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.Force1,PlayerPrefs.GetInt(Constants.Force1));
				print("Force1" + PlayerPrefs.GetInt(Constants.Force1));
			}
			
			if(!PlayerPrefs.HasKey(Constants.Range1))
			{
				PlayerPrefs.SetInt(Constants.Range1,700);
				print("Range1" + PlayerPrefs.GetInt(Constants.Range1));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.Range1,PlayerPrefs.GetInt(Constants.Range1));
				print("Range1" + PlayerPrefs.GetInt(Constants.Range1));
			}
			
			if(!PlayerPrefs.HasKey(Constants.Damage1))
			{
				PlayerPrefs.SetInt(Constants.Damage1,100);
				print("Damage1" + PlayerPrefs.GetInt(Constants.Damage1));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.Damage1,PlayerPrefs.GetInt(Constants.Damage1));
				print("Damage1" + PlayerPrefs.GetInt(Constants.Damage1));
			}
			
			if(!PlayerPrefs.HasKey(Constants.BulletsPerClip1))
			{
				PlayerPrefs.SetInt(Constants.BulletsPerClip1,20);
				print("BulletsPerClip1" + PlayerPrefs.GetInt(Constants.BulletsPerClip1));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.BulletsPerClip1,PlayerPrefs.GetInt(Constants.BulletsPerClip1));
				print("BulletsPerClip1" + PlayerPrefs.GetInt(Constants.BulletsPerClip1));
			}

			if(!PlayerPrefs.HasKey(Constants.MaxAmmo1))
			{
				PlayerPrefs.SetInt(Constants.MaxAmmo1,40);
				print("MaxAmmo1" + PlayerPrefs.GetInt(Constants.MaxAmmo1));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.MaxAmmo1,PlayerPrefs.GetInt(Constants.MaxAmmo1));
				print("MaxAmmo1" + PlayerPrefs.GetInt(Constants.MaxAmmo1));
			}

			if(!PlayerPrefs.HasKey(Constants.BulletsToReload1))
			{
				PlayerPrefs.SetInt(Constants.BulletsToReload1,20);
				print("BulletsToReload1" + PlayerPrefs.GetInt(Constants.BulletsToReload1));
			}
			else
			{
				PlayerPrefs.SetInt(Constants.BulletsToReload1,PlayerPrefs.GetInt(Constants.BulletsToReload1));
				print("BulletsToReload1" + PlayerPrefs.GetInt(Constants.BulletsToReload1));
			}

			break;
		}
	}

	/// <summary>
	/// Upgrades apply only to weapons 0 and 1. For any other index the slider is unchanged, but the
	/// button state below is still re-evaluated.
	/// </summary>
	public void UpgradeAmmo()
	{
		switch(Constants.WeaponNumber)
		{
		case 0:
			// Slider clamps value to maxValue, so an overshooting step still lands exactly on the
			// cap and the equality test below fires. Example for weapon 0: ammo 20 goes to 30,
			// then to 40, which equals max 40 and hides the button.
			Ammo.value += 10.0f;
			PlayerPrefs.SetInt(Constants.Ammo0,(int)Ammo.value);
			Debug.Log("Ammo0 " + PlayerPrefs.GetInt(Constants.Ammo0));
			break;
		case 1:
			Ammo.value += 10.0f;
			PlayerPrefs.SetInt(Constants.Ammo1,(int)Ammo.value);
			Debug.Log("Ammo1 " + PlayerPrefs.GetInt(Constants.Ammo1));
			break;
		}
	
		// Comparing floats for equality works here because every default, step and cap is a whole
		// number.
		if(Ammo.value == Ammo.maxValue)
		{
			AmmoBtn.SetActive(false);
		}
		else
		{
			AmmoBtn.SetActive(true);
		}
	}

	public void UpgradeBulletsPerClip()
	{
		switch(Constants.WeaponNumber)
		{
		case 0:
			// Weapon 0 goes 10 to 20 to 30 (cap 30); weapon 1 goes 20 to 30 to 40 (cap 40).
			BulletsPerClip.value += 10.0f;
			PlayerPrefs.SetInt(Constants.BulletsPerClip0,(int)BulletsPerClip.value);
			Debug.Log("BulletsPerClip0 " + PlayerPrefs.GetInt(Constants.BulletsPerClip0));
			break;
		case 1:
			BulletsPerClip.value += 10.0f;
			PlayerPrefs.SetInt(Constants.BulletsPerClip1,(int)BulletsPerClip.value);
			Debug.Log("BulletsPerClip1 " + PlayerPrefs.GetInt(Constants.BulletsPerClip1));
			break;
		}
		
		if(BulletsPerClip.value == BulletsPerClip.maxValue)
		{
			BulletsPerClipBtn.SetActive(false);
		}
		else
		{
			BulletsPerClipBtn.SetActive(true);
		}
	}


	public void UpgradeBulletToReload()
	{
		switch(Constants.WeaponNumber)
		{
		case 0:
			// Weapon 0 starts at 20 and reaches its cap of 30 in one step; weapon 1 goes 20 to 30
			// to 40.
			BulletsToReload.value += 10.0f;
			PlayerPrefs.SetInt(Constants.BulletsToReload0,(int)BulletsToReload.value);
			Debug.Log("BulletsToReload0 " + PlayerPrefs.GetInt(Constants.BulletsToReload0));
			break;
		case 1:
			BulletsToReload.value += 10.0f;
			PlayerPrefs.SetInt(Constants.BulletsToReload1,(int)BulletsToReload.value);
			Debug.Log("BulletsToReload1" + PlayerPrefs.GetInt(Constants.BulletsToReload1));
			break;
		}
		
		if(BulletsToReload.value == BulletsToReload.maxValue)
		{
			BulletsToReloadBtn.SetActive(false);
		}
		else
		{
			BulletsToReloadBtn.SetActive(true);
		}
	}

	public void UpgradeMaxAmmo()
	{
		switch(Constants.WeaponNumber)
		{
		case 0:
			// Weapon 0 goes 30 to 60 to 90; weapon 1 goes 40 to 70 to 100. Each reaches its cap in
			// two steps.
			MaxAmmo.value += 30.0f;
			PlayerPrefs.SetInt(Constants.MaxAmmo0,(int)MaxAmmo.value);
			Debug.Log("MaxAmmo0 " + PlayerPrefs.GetInt(Constants.MaxAmmo0));
			break;
		case 1:
			MaxAmmo.value += 30.0f;
			PlayerPrefs.SetInt(Constants.MaxAmmo1,(int)MaxAmmo.value);
			Debug.Log("MaxAmmo1 " + PlayerPrefs.GetInt(Constants.MaxAmmo1));
			break;
		}
		
		if(MaxAmmo.value == MaxAmmo.maxValue)
		{
			MaxAmmoBtn.SetActive(false);
		}
		else
		{
			MaxAmmoBtn.SetActive(true);
		}
	}

	public void UpgradeRange()
	{
		switch(Constants.WeaponNumber)
		{
		case 0:
			// Four steps reach the cap: weapon 0 goes 600 to 1000, and weapon 1 goes 700 to 1100.
			Range.value += 100.0f;
			PlayerPrefs.SetInt(Constants.Range0,(int)Range.value);
			Debug.Log("Range0 " + PlayerPrefs.GetInt(Constants.Range0));
			break;
		case 1:
			Range.value += 100.0f;
			PlayerPrefs.SetInt(Constants.Range1,(int)Range.value);
			Debug.Log("Range1 " + PlayerPrefs.GetInt(Constants.Range1));
			break;
		}
		
		if(Range.value == Range.maxValue)
		{
			RangeBtn.SetActive(false);
		}
		else
		{
			RangeBtn.SetActive(true);
		}
	}

	public void UpgradeDamage()
	{
		switch(Constants.WeaponNumber)
		{
		case 0:
			// The step differs by weapon: weapon 0 goes 50 to 100 to 150 in steps of 50.
			Damage.value += 50.0f;
			PlayerPrefs.SetInt(Constants.Damage0,(int)Damage.value);
			Debug.Log("Damage0 " + PlayerPrefs.GetInt(Constants.Damage0));
			break;
		case 1:
			// Weapon 1 goes 100 to 200 to 300 in steps of 100.
			Damage.value += 100.0f;
			PlayerPrefs.SetInt(Constants.Damage1,(int)Damage.value);
			Debug.Log("Damage1 " + PlayerPrefs.GetInt(Constants.Damage1));
			break;
		}
		
		if(Damage.value == Damage.maxValue)
		{
			DamageBtn.SetActive(false);
		}
		else
		{
			DamageBtn.SetActive(true);
		}
	}

	public void UpgradeForce()
	{
		switch(Constants.WeaponNumber)
		{
		case 0:
			// Three steps of 50 for each weapon: 150 to 300 for weapon 0, and 200 to 350 for
			// weapon 1.
			Force.value += 50.0f;
			PlayerPrefs.SetInt(Constants.Force0,(int)Force.value);
			Debug.Log("Force0 " + PlayerPrefs.GetInt(Constants.Force0));
			break;
		case 1:
			Force.value += 50.0f;
			PlayerPrefs.SetInt(Constants.Force1,(int)Force.value);
			Debug.Log("Force1 " + PlayerPrefs.GetInt(Constants.Force1));
			break;
		}
		
		if(Force.value == Force.maxValue)
		{
			ForceBtn.SetActive(false);
		}
		else
		{
			ForceBtn.SetActive(true);
		}
	}

	public void WeaponProperties()
	{
		// Keys are seeded first so the GetInt calls below read stored values rather than GetInt's
		// default of 0.
		PropertiesPrefs();

		switch(Constants.WeaponNumber)
		{
		case 0:
			// Each maxValue is set before its value because Slider clamps value to its current
			// range. Setting a stored range of 1100 while weapon 0's max of 1000 is still in place
			// would store 1000.
			Ammo.maxValue = 40.0f;
			MaxAmmo.maxValue = 90.0f;
			Damage.maxValue = 150.0f;
			Range.maxValue = 1000.0f;
			Force.maxValue = 300.0f;
			BulletsPerClip.maxValue = 30.0f;
			BulletsToReload.maxValue = 30.0f;

			Ammo.value = PlayerPrefs.GetInt(Constants.Ammo0);
			MaxAmmo.value = PlayerPrefs.GetInt(Constants.MaxAmmo0);
			Damage.value = PlayerPrefs.GetInt(Constants.Damage0);
			Range.value = PlayerPrefs.GetInt(Constants.Range0);
			Force.value = PlayerPrefs.GetInt(Constants.Force0);
			BulletsPerClip.value = PlayerPrefs.GetInt(Constants.BulletsPerClip0);
			BulletsToReload.value = PlayerPrefs.GetInt(Constants.BulletsToReload0);

			break;

		case 1:
			Ammo.maxValue = 50.0f;
			MaxAmmo.maxValue = 100.0f;
			Damage.maxValue = 300.0f;
			Range.maxValue = 1100.0f;
			Force.maxValue = 350.0f;
			BulletsPerClip.maxValue = 40.0f;
			BulletsToReload.maxValue = 40.0f;

			Ammo.value = PlayerPrefs.GetInt(Constants.Ammo1);
			MaxAmmo.value = PlayerPrefs.GetInt(Constants.MaxAmmo1);
			Damage.value = PlayerPrefs.GetInt(Constants.Damage1);
			Range.value = PlayerPrefs.GetInt(Constants.Range1);
			Force.value = PlayerPrefs.GetInt(Constants.Force1);
			BulletsPerClip.value = PlayerPrefs.GetInt(Constants.BulletsPerClip1);
			BulletsToReload.value = PlayerPrefs.GetInt(Constants.BulletsToReload1);

			break;
		}

			// Button visibility for all seven stats is recomputed from the newly loaded values.
			// For an index other than 0 or 1, the sliders still hold the previous weapon's
			// numbers.
			if(Ammo.value == Ammo.maxValue)
			{
				AmmoBtn.SetActive(false);
			}
			else
			{
				AmmoBtn.SetActive(true);
			}

			if(MaxAmmo.value == MaxAmmo.maxValue)
			{
				MaxAmmoBtn.SetActive(false);
			}
			else
			{
				MaxAmmoBtn.SetActive(true);
			}

			if(Damage.value == Damage.maxValue)
			{
				DamageBtn.SetActive(false);
			}
			else
			{
				DamageBtn.SetActive(true);
			}

			if(Force.value == Force.maxValue)
			{
				ForceBtn.SetActive(false);
			}
			else
			{
				ForceBtn.SetActive(true);
			}

			if(Range.value == Range.maxValue)
			{
				RangeBtn.SetActive(false);
			}
			else
			{
				RangeBtn.SetActive(true);
			}

			if(BulletsPerClip.value == BulletsPerClip.maxValue)
			{
				BulletsPerClipBtn.SetActive(false);
			}
			else
			{
				BulletsPerClipBtn.SetActive(true);
			}

			if(BulletsToReload.value == BulletsToReload.maxValue)
			{
				BulletsToReloadBtn.SetActive(false);
			}
			else
			{
				BulletsToReloadBtn.SetActive(true);
			}
	}
}
