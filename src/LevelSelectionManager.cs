/*
 * Runs the level selection screen. Start makes sure at least the configured number of levels is
 * unlocked, shows that many level buttons and lights each button's earned stars from PlayerPrefs.
 * Choosing a level stores it in Constants.LevelNumber and loads the scene named OnNextLevelLoad,
 * while Escape or Back loads OnBackLevelLoad. The click and pop-up sounds play only when their
 * source and clips are assigned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class LevelSelectionManager : MonoBehaviour {

 
	public AudioSource audioSource;
	public AudioClip BtnClick;
	public AudioClip PopUp;

    public GameObject levels;
    private int levelsUnlocked;

    public GameObject FadeOutImage;
    public GameObject LockedDialog;
    public int LevelsYouWantToKeepUnlocked = 1;

    public GameObject loadingImg;

    public string OnBackLevelLoad;
    public string OnNextLevelLoad;
    
    // Use this for initialization
    void Start () {
        GA_Analytics.LogScreen("LevelSelection");


        // A stored 0 is treated as a first run, so at least LevelsYouWantToKeepUnlocked levels
        // become unlocked.
        if (PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked, 0) == 0)
        {
            PlayerPrefs.SetInt(Constants.PlayerPrefsLevelsUnLocked, LevelsYouWantToKeepUnlocked);
			print("UnlockPrefernce" + PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));
        }

        levelsUnlocked = PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked);
        for (int i = 0; i < levels.transform.GetChildCount(); i++)
        {
            // Buttons at or past the unlocked count are left in whatever state the scene gives
            // them.
            if (i < levelsUnlocked)
            {
                levels.transform.GetChild(i).gameObject.SetActive(true);
                // Stars are saved per level under Stars plus the 1-based level number. With Stars2
                // at 2, the second button's first two children get their child 0 shown, so each
                // button needs at least as many children as its star count.
                for (int j = 0; j < PlayerPrefs.GetInt("Stars" + (i + 1)); ++j)
                {
                    levels.transform.GetChild(i).GetChild(j).GetChild(0).gameObject.SetActive(true);
                }
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonClickSound();

            Debug.Log("Escape Key Pressed");
            
			Application.LoadLevel(OnBackLevelLoad);
        }
	}

  
    public void LockPressed()
    {
        ButtonClickSound();
        PopUpSound ();
        if (LockedDialog != null)
        {
            LockedDialog.SetActive(true);
        }
        else
        {
            Debug.Log(" No Locked Dialog Found");
        }
    }



    public void Ok()
    {
        if (FadeOutImage != null)
        {
            FadeOutImage.SetActive(true);
        }
        if (LockedDialog != null)
        {
            LockedDialog.SetActive(false);
        }
        else
        {
            Debug.Log(" No Locked Dialog Found");
        }

    }


    public void OkDelay()
    {
        ButtonClickSound();
        Invoke("Ok", 0f);
    }


    public void Back()
    {
           SceneManager.LoadScene(OnBackLevelLoad);
    }

    public void BackDelay()
    {
        ButtonClickSound();
        Invoke("Back", 0f);
    }
    public void Next()
    {
        // Logs a Fail progression event named LevelSelection Quit each time Next loads the
        // following scene.
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "LevelSelection Quit");
       
        if (loadingImg != null)
        {
            loadingImg.SetActive(true);
        }
        else
        {
            Debug.Log(" No Loading Image Found");

        }

        Application.LoadLevel(OnNextLevelLoad);
      
    }

    public void SelectLevel(int selectedLevel)
    {
        Constants.LevelNumber = selectedLevel;
		Debug.Log (Constants.LevelNumber);
        ButtonClickSound();
        Next();
    }
    public void LoadLevelAfterDelay()
    {
        Application.LoadLevel(OnNextLevelLoad);
    }



	public void ButtonClickSound(){

		// audioSource is tested through Unity's object bool conversion, which is false when the
		// source is unassigned or destroyed.
		if (audioSource && BtnClick != null) {

			audioSource.PlayOneShot (BtnClick);
		} else {
			Debug.Log ("No Button Click Sound Found");
		}

	}
	public void PopUpSound(){
		
		if (audioSource && PopUp != null) {
			
			audioSource.PlayOneShot (PopUp);
		} else {
			Debug.Log ("No Pop Up Sound Found");
		}
		
	}


}
