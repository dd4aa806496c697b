using GameAnalyticsSDK;

/// <summary>
/// The game's analytics helper: each screen shown is reported to GameAnalytics as a design event.
/// </summary>
public class GA_Analytics
{
    public static void LogScreen(string screenName)
    {
        GameAnalytics.NewDesignEvent("Screen:" + screenName);
    }
}
