/*
 * Holds static PlayerPrefs key names and static game state that scripts read and write directly,
 * such as the level number chosen on the selection screen. Static fields keep their values across
 * scene loads for the whole run.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

    /// <summary>
    /// These strings name saved entries, so changing one makes earlier saves unreachable under the
    /// new key.
    /// </summary>
    public static string Gold = "Gold";
    public static string Diamond = "Diamond";
    public static string Cash = "Cash";
    public static string Gem = "Gem";
    public static string Points = "Points";

    public static string Ammo = "Ammo";
    public static string Ammo0 = "Ammo0";
    public static string Ammo1 = "Ammo1";
    public static string MaxAmmo0 = "MaxAmmo0";
    public static string MaxAmmo1 = "MaxAmmo1";
    public static string Damage0 = "Damage0";
    public static string Damage1 = "Damage1";
    public static string Force0 = "Force0";
    public static string Force1 = "Force1";
    public static string Range0 = "Range0";
    public static string Range1 = "Range1";
    public static string BulletsToReload0 = "BulletsToReload0";
    public static string BulletsToReload1 = "BulletsToReload1";
    public static string BulletsPerClip0 = "BulletsPerClip0";
    public static string BulletsPerClip1 = "BulletsPerClip1";
    /// <summary>
    /// Starts at 1 and is overwritten by LevelSelectionManager.SelectLevel before the next scene
    /// loads.
    /// </summary>
    public static int LevelNumber = 1;
    public static int ServedCustomersCount;
    public static int parkingsCount;
    public static int deadCount;

    public static int customerCount;

    public static int VehicleNumber;
    public static int WeaponNumber;
    public static int randomNumber0, randomNumber1, randomNumber2;
    

    public static int LevelCompleteCounter;

    public static bool isGameEnd;
    public static bool isLevelFailed;
    public static bool isLevelFailedTime;
    public static bool isLevelFailedHealth;
    public static bool isLevelCompleted;
    public static bool isLevelPaused;
    public static bool isLevelRevivePanel;
    public static bool isTutorailShowing;


   
    public static int StarCount = 3;

    public static int OrderType;

    /// <summary>
    /// Key for the count of unlocked levels; LevelSelectionManager treats a stored 0 as unset.
    /// </summary>
    public static string PlayerPrefsLevelsUnLocked = "Levels";

    public static string RateUsPref = "RateUs";

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
