// Stand-in for the ConsoliAds ad service, an outside SDK that cannot run here. It shows no ads:
// each call prints which ad it would show. A rewarded video is always available, and showing one
// reports it as watched to the end at once.
using System;

public enum AdPlacement { Default, Bottom, LevelFailure }

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public static event Action onRewardedVideoAdCompletedEvent;

    public void ShowBanner(AdPlacement placement) => Console.WriteLine("[Ads] banner at " + placement);

    public void ShowInterstitial(AdPlacement placement) => Console.WriteLine("[Ads] interstitial at " + placement);

    public void ShowInterstitial(int sceneIndex) => Console.WriteLine("[Ads] interstitial in scene " + sceneIndex);

    public bool IsRewardedVideoAvailable(AdPlacement placement) => true;

    public void ShowRewardedVideo(int sceneIndex)
    {
        Console.WriteLine("[Ads] rewarded video in scene " + sceneIndex);
        onRewardedVideoAdCompletedEvent?.Invoke();
    }
}
