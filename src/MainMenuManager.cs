/*
 * Runs the main menu scene. On start it logs the screen to analytics and either shows a bottom
 * banner or hides the RemoveAds object. Escape opens an animated exit panel. Each menu button
 * calls a ...Delay method, which plays the click sound and then schedules the real action by name
 * with Invoke. Play loads the scene named in OnPlayLevelLoad, Quit closes the panel and exits, and
 * Stay only closes the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class MainMenuManager : MonoBehaviour
{
    public GameObject FadeOutImage;
    public GameObject ExitPanel;
    public AudioSource audioSource;
    public AudioClip BtnClick;
    public AudioClip PopUp;
    public string OnPlayLevelLoad;
    void Awake()
    {
      
    }
    private void Start()
    {
        GA_Analytics.LogScreen("MainMenu");
        //banner gets displayed here
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowBanner(AdPlacement.Bottom);
        }
        else
        {
            GameObject.Find("RemoveAds").SetActive(false);
        }
    }

    void Update()
    {
        //When escape key is pressed it will display the pop up asking user to either exit or stay in app
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            
            if (PlayerPrefs.GetInt("RemoveAds") == 0)
            {
                ConsoliAds.Instance.ShowInterstitial(AdPlacement.Default);
            }
            Debug.Log("Escape Key Pressed");
            ButtonClickSound();
            PopUpSound();
            if (ExitPanel != null)
            {
                ExitPanel.SetActive(true);
            }
            else
                Debug.Log(" No Exit Panal Found");

            // The panel's first child is reset to its start before playing, so each Escape press
            // replays the slide-in from the beginning.
            ExitPanel.transform.GetChild(0).transform.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            ExitPanel.transform.GetChild(0).transform.gameObject.GetComponent<TweenPosition>().PlayForward();
        }
    }
    public void MoreGames()
    {
        Application.OpenURL("https://store.example/apps/dev?id=developer-id&hl=en");
    }
    public void MoreGamesDelay()
    {
        ButtonClickSound();       
        // Invoke finds the method by its name string, so renaming MoreGames, Play, Quit or Stay
        // means changing these strings too.
        Invoke("MoreGames", 0f);
    }
    public void PlayDelay()
    {
        //When play button is pressed it will go to play screen
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(AdPlacement.Default);
        }
        ButtonClickSound();
        Invoke("Play", 0f);
    }
    public void Play()
    {
        // The progression event is sent before the scene load, while this object still exists.
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "MainMenu");
        SceneManager.LoadScene(OnPlayLevelLoad);
    }
    public void Quit()
    {
       
       
        if (FadeOutImage != null)
        {
            FadeOutImage.SetActive(true);
        }
        ExitPanel.SetActive(false);
        Application.Quit();
    }
    public void QuitDelay()
    {
        ButtonClickSound();
        // The 0.2 second delay lets the click sound be heard before the app closes; StayDelay
        // waits the same time before hiding the panel.
        Invoke("Quit", 0.2f);
    }
    
    public void Stay()
    {
        
        if (FadeOutImage != null)
        {
            FadeOutImage.SetActive(true);
        }
        ExitPanel.SetActive(false);
    }
    public void StayDelay()
    {
        ButtonClickSound();
        Invoke("Stay", 0.2f);
    }
    public void ButtonClickSound()
    {
        // The AudioSource test uses Unity's object truth check, so a destroyed or unassigned
        // source counts as missing and only a log line is written.
        if (audioSource && BtnClick != null)
            audioSource.PlayOneShot(BtnClick);
        else
            Debug.Log("No Button Click Sound Found");
    }
    public void PopUpSound()
    {
        if (audioSource && PopUp != null)
            audioSource.PlayOneShot(PopUp);
        else
            Debug.Log("No Pop Up Sound Found");
    }
}
