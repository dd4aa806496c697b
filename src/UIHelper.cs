/*
 * Runs the in-level interface: the objective, pause, revive, rate-us, success and fail popups,
 * their sounds, and saving level progress. Shared state lives in static Constants flags, which
 * Start resets, the popup methods set, and Update reads to decide whether Escape may open the
 * pause panel. Each button handler ending in Delay plays the click sound, usually restores
 * Time.timeScale to 1, then calls the real handler by name through Invoke, so renaming a handler
 * silently breaks its button. A rewarded-video completion event, subscribed while the component is
 * enabled, drives revival by bringing in a new customer one second later.
 */
using UnityEngine;
using System.Collections;
using GameAnalyticsSDK;
using UnityEngine.SceneManagement;

public class UIHelper : MonoBehaviour
{
    public float waitToTimeScaleZero;
    public GameObject FadeOutImage;
    /// <summary>
    /// Assigned in Start, not Awake, so other scripts see this instance only after its Start has
    /// run.
    /// </summary>
    public static UIHelper Instance;
    public bool isRewardedVideoShown;
    /// <summary>
    /// Counts calls to Pause in this scene. Only the first pause can show an interstitial, and
    /// PauseHomeDelay shows one unless the count is exactly 1.
    /// </summary>
    int once;
    [Header("Sounds")]
    public AudioSource audioSource;
    public AudioSource gamePlay;
    public AudioClip btnClick;
    public AudioClip popUp;
    public AudioClip fail;
    public AudioClip success;
    [Header("Popups")]
    public GameObject successPopUp;
    public GameObject failPopUp;
    public GameObject pausePopup;
    public GameObject revivePopup;
    public GameObject rateUsPopup;
    public GameObject objectivePopup;
    /// <summary>
    /// Needs at least three entries when StarCount reaches 3, and they are only ever switched on.
    /// </summary>
    public GameObject[] Stars;
    [Header("Rate Link")]
    public string RateUsLink = string.Empty;
    private void OnEnable()
    {
        // Any completed rewarded video triggers ReviveGame while this component is enabled,
        // whichever button requested it.
        ConsoliAds.onRewardedVideoAdCompletedEvent += ReviveGame;
    }
    private void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= ReviveGame;
    }
    // Use this for initialization
    void Start()
    {
        // The same "Level" + number string is used for the complete and fail events, so the three
        // events pair up. For example, level 5 gives "Level5".
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "Level"+Constants.LevelNumber);
        Instance = this;
        isRewardedVideoShown = false;
        // These flags are static and outlive a scene load, so a restarted level would otherwise
        // inherit the previous fail, completion or pause state.
        Constants.isLevelFailed = false;
        Constants.isLevelCompleted = false;
        Constants.isLevelPaused = false;
        Constants.isLevelFailedHealth = false;
        Constants.isLevelFailedTime = false;
        Constants.isLevelRevivePanel = false;

        // Setting isTutorailShowing here blocks the Escape pause until CloseObjectivePressed
        // clears it.
        Objective();

        if (!PlayerPrefs.HasKey(Constants.RateUsPref))
        {
            PlayerPrefs.SetInt(Constants.RateUsPref, 0);
            print("RateUsPref" + PlayerPrefs.GetInt(Constants.RateUsPref));
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape pauses only while no objective, fail, complete or revive overlay is showing.
        if (Input.GetKeyDown(KeyCode.Escape) && !Constants.isLevelFailed && !Constants.isLevelCompleted && !Constants.isTutorailShowing&& !Constants.isLevelFailedHealth && !Constants.isLevelRevivePanel && !Constants.isLevelFailedTime)
        {
            playButtonSounds();
            playPopUpSounds();
            StopGpMusic();
            Debug.Log("Escape Key Pressed");
            if (pausePopup != null)
            {
                pausePopup.SetActive(true);
            }
            else
            {
                Debug.Log(" No Pause Panel Found");
            }
            Constants.isLevelPaused = true;
            StartCoroutine(WaitToZeroTimeScale());
            // Requires child 0 of the pause panel to carry a TweenPosition. Rewinding it before
            // playing makes the panel slide in again on every pause.
            pausePopup.transform.GetChild(0).transform.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            pausePopup.transform.GetChild(0).transform.gameObject.GetComponent<TweenPosition>().PlayForward();
            // Freezing time stops the level. Every button that leaves the pause or fail panels
            // sets the scale back to 1 before moving on.
            Time.timeScale = 0;

        }

    }

    public void Objective()
    {
        playPopUpSounds();
        if (objectivePopup != null)
        {
            objectivePopup.SetActive(true);
        }
        else
        {
            Debug.Log("No Objective Panel Found ");
        }
        Constants.isTutorailShowing = true;
    }
    public void CloseObjectivePressedTimeDelay()
    {
        playButtonSounds();
        // No timeScale reset is needed here because Objective never freezes time.
        Invoke("CloseObjectivePressed", 0f);
    }

    public void CloseObjectivePressed()
    {
        if (objectivePopup != null)
        {
            objectivePopup.SetActive(false);
        }
        else
        {
            Debug.Log("No Objective Panel Found ");
        }
        Constants.isTutorailShowing = false;

    }

    #region Pause

    public void Pause()
    {

        // GetInt returns 0 for a missing key, so ads show until RemoveAds is set to something
        // other than 0.
        if (PlayerPrefs.GetInt("RemoveAds") == 0 && once == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        once++;

        playButtonSounds();
        if (pausePopup != null)
        {
            playPopUpSounds();
            StopGpMusic();
            pausePopup.SetActive(true);
        }
        else
        {
            Debug.Log("No Pause Panel Found ");
        }

        Constants.isLevelPaused = true;
        StartCoroutine(WaitToZeroTimeScale());

        pausePopup.transform.GetChild(0).transform.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
        pausePopup.transform.GetChild(0).transform.gameObject.GetComponent<TweenPosition>().PlayForward();

        // The four Delay methods, the video handlers and ResumeDelay all undo this by setting the
        // scale back to 1.
        Time.timeScale = 0;
    }
    public void ResumeDelay()
    {
        playButtonSounds();
        // The scale is restored before Invoke because Invoke timing follows scaled time.
        Time.timeScale = 1;
        Invoke("Resume", 0f);
    }


    public void Resume()
    {
        PlayGpMusic();
        pausePopup.SetActive(false);
        Constants.isLevelPaused = false;


    }
    public void PauseHomeDelay()
    {
        // Shows an interstitial unless Pause ran exactly once. For example, after two pauses once
        // is 2 and the ad still appears.
        if (PlayerPrefs.GetInt("RemoveAds") == 0 && once != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        playButtonSounds();
        Time.timeScale = 1;
        Invoke("Home", 0f);
    }


    public void PauseHome()
    {
        SceneManager.LoadScene("MainMenu");
    }


    public void RestartDelay()
    {
        playButtonSounds();
        Time.timeScale = 1;
        Invoke("Restart", 0f);
    }
    public void Restart()
    {
        // The parking count is static, so it is cleared before the GamePlay scene reloads.
        Constants.parkingsCount = 0;
        SceneManager.LoadScene("GamePlay");
    }
    public void HomeDelay()
    {
        playButtonSounds();
        Time.timeScale = 1;
        Invoke("Home", 0f);
    }
    public void Home()
    {

        SceneManager.LoadScene("MainMenu");
    }
    public void NextDelay()
    {
        playButtonSounds();
        Time.timeScale = 1;
        Invoke("Next", 0f);
    }
    public void Next()
    {
          SceneManager.LoadScene("LevelSelection");
    }

    #endregion
    
    //Where Game is failed because no customer is available
    public void Revive()
    {
        // Opened when the level cannot continue. The player can then watch a video to revive or
        // decline and fail.
        if (revivePopup != null)
        {
            playPopUpSounds();
            StopGpMusic();
            revivePopup.SetActive(true);
        }
        else
        {
            Debug.Log("No Revive Panel Found ");
        }
        Constants.isLevelRevivePanel = true;
        StartCoroutine(WaitToZeroTimeScale());
    }
    public void ReviveGame()
    {
        // Waits one second of scaled time after the video finishes before a customer arrives.
        Invoke("AddCustomer", 1f);
    }

    public void AddCustomer()
    {
        SelectedLevelCustomers.Instance.BringCustomer();
    }

    public void VideoPressedDelay()

    {
       
        // Only requests the video. The revive itself comes from the completion event, and
        // isRewardedVideoShown is set whether or not the video finishes.
        ConsoliAds.Instance.ShowRewardedVideo(2);
        isRewardedVideoShown = true;
        playButtonSounds();
        Time.timeScale = 1;
        Invoke("VideoPressed", 0f);
    }
    public void VideoPressed()
    {
       
        if (revivePopup != null)
        {
            revivePopup.SetActive(false);
        }
        else
        {
            Debug.Log("No Revive Panel or Fail Panel  Found ");
        }
        Constants.isLevelRevivePanel = false;
    }
    public void CloseVideoPressedDelay()
    {
        playButtonSounds();
        Time.timeScale = 1;
        Invoke("CloseVideoPressed", 0f);
    }
    public void CloseVideoPressed()
    {
        if (revivePopup != null)
        {
            revivePopup.SetActive(false);
            // Declining revival turns into a normal level failure. levelFailFunction then sends
            // the fail event and shows the fail panel too.
            failPopUp.SetActive(true);
        }
        else
        {
            Debug.Log("No Revive Panel or Fail Panel  Found ");
        }
        levelFailFunction();
        Constants.isLevelRevivePanel = false;
    }
    public void RateUs()

    {
        PlayerPrefs.Save();
        if (rateUsPopup != null)
        {
            playPopUpSounds();
            rateUsPopup.SetActive(true);

        }
        else
        {
            Debug.Log("No Rate Panel Found ");
        }
    }


    public void RatePressed()
    {
        playButtonSounds();
        if (rateUsPopup != null)
        {
            rateUsPopup.SetActive(false);

        }
        else
        {
            Debug.Log("No Rate Panel Found ");
        }
        // Storing 1 stops the rate prompt that levelCompleteFunction shows on every second
        // completion.
        PlayerPrefs.SetInt(Constants.RateUsPref, 1);
        Application.OpenURL(RateUsLink);
    }


    public void RateLaterPressed()
    {
        playButtonSounds();
        if (rateUsPopup != null)
        {
            rateUsPopup.SetActive(false);

        }
        else
        {
            Debug.Log("No Rate Panel Found ");
        }
    }
    #region AudioMethodes

    public void StopGpMusic()
    {
        if (audioSource != null)
        {
            gamePlay.Stop();
        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }
    }


    public void PlayGpMusic()
    {
        if (audioSource != null)
        {
            gamePlay.Play();

        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }
    }



    public void playButtonSounds()
    {
        if (audioSource != null)
        {
            // PlayOneShot lets clicks overlap other clips on the same source without cutting them
            // off.
            audioSource.PlayOneShot(btnClick);

        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }
    }
    public void playPopUpSounds()
    {
        if (audioSource != null)
        {
            audioSource.PlayOneShot(popUp);
        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }
    }

    public void FailSound()
    {
        if (audioSource != null)
        {
            audioSource.PlayOneShot(fail);

        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }
    }
    public void SuccessSounds()
    {
        if (audioSource != null)
        {
            audioSource.PlayOneShot(success);

        }
        else
        {
            Debug.Log("No AudioSource Found ");
        }
    }

    #endregion
    #region Success Fail Function



    public void levelCompleteFunction()
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "Level"+Constants.LevelNumber);
        Constants.isLevelCompleted = true;
        Constants.LevelCompleteCounter++;
        // Any StarCount outside 1 to 3, such as 0, switches on no stars.
        if (Constants.StarCount == 3)
        {
            Stars[0].SetActive(true);
            Stars[1].SetActive(true);
            Stars[2].SetActive(true);
            Debug.Log("Here3");
        }


        else if (Constants.StarCount == 2)
        {
            Stars[0].SetActive(true);
            Stars[1].SetActive(true);
            Debug.Log("Here2");

        }

        else if (Constants.StarCount == 1)
        {
            Stars[0].SetActive(true);
            Debug.Log("Here1");

        }


        // Keeps the best result for each level. For example, 2 stars saved under "Stars5" are not
        // replaced by a later 1-star run.
        if (Constants.StarCount > PlayerPrefs.GetInt("Stars" + Constants.LevelNumber))
        {
            PlayerPrefs.SetInt("Stars" + Constants.LevelNumber, Constants.StarCount);
            
        }
        Debug.Log("Level Complete");
        if (successPopUp != null)
        {
            StopGpMusic();
            SuccessSounds();
            successPopUp.SetActive(true);

        }
        else
        {
            Debug.Log(" No Success Panel Found ");
        }
        // Unlocks only when the highest unlocked level is beaten. If 4 is unlocked, beating level
        // 4 stores 5, while replaying level 2 changes nothing.
        if (Constants.LevelNumber == PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked))
        {
            Debug.Log(PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));

            PlayerPrefs.SetInt(Constants.PlayerPrefsLevelsUnLocked, PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked) + 1);
            Debug.Log(" Next UnLocked Level " + PlayerPrefs.GetInt(Constants.PlayerPrefsLevelsUnLocked));

            PlayerPrefs.Save();
        }


        StartCoroutine(WaitToZeroTimeScale());
        Debug.Log("LevelCompleteCounter " + Constants.LevelCompleteCounter);
        Debug.Log("RateUsPlayerPref  " + PlayerPrefs.GetInt(Constants.RateUsPref));

        Debug.Log("Modulae " + Constants.LevelCompleteCounter % 2);
        // Counts completions through the counter incremented above. A counter of 2 or 4 prompts,
        // while 3 gives remainder 1 and does not, and the prompt also needs RateUsPref to still be
        // 0.
        if (Constants.LevelCompleteCounter % 2 == 0 && PlayerPrefs.GetInt(Constants.RateUsPref) == 0)
        {
            Debug.Log("Here");
            RateUs();
        }

        // Unlike Pause, completion shows an interstitial every time ads are not removed.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {

            ConsoliAds.Instance.ShowInterstitial(1);
        }

    }
    public void levelFailFunction()
    {
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Level"+Constants.LevelNumber);
        // The ad is requested before the fail panel and sound.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {

            ConsoliAds.Instance.ShowInterstitial(1);
        }
        Constants.isLevelFailed = true;
        Debug.Log("Level Fail");
        if (failPopUp != null)
        {
            FailSound();
            StopGpMusic();
            failPopUp.SetActive(true);

        }
        else
        {
            Debug.Log(" No Fail Panel Found ");
        }

        StartCoroutine(WaitToZeroTimeScale());
    }


    #endregion

    /// <summary>
    /// Waits waitToTimeScaleZero seconds of scaled time. In Pause the scale is set to 0 right after
    /// this starts, so the wait there does not advance until time resumes.
    /// </summary>
    IEnumerator WaitToZeroTimeScale()
    {
        yield return new WaitForSeconds(waitToTimeScaleZero);
    }


    /// <summary>
    /// A generic button hook that plays the click sound and then shows the given object.
    /// DeActivateObjects below does the same but hides it.
    /// </summary>
    public void ActivateObjects(GameObject ObjectsToOn)
    {
        playButtonSounds();
        ObjectsToOn.SetActive(true);

    }

    public void DeActivateObjects(GameObject ObjectsToOff)
    {
        playButtonSounds();
        ObjectsToOff.SetActive(false);

    }
}
