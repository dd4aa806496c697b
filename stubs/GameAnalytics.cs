// Stand-in for the GameAnalytics SDK, an outside analytics service that cannot be reached here:
// each event is printed instead of sent.
using System;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Start, Complete, Fail }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01) =>
            Console.WriteLine("[GameAnalytics] progression " + progressionStatus + " " + progression01);

        public static void NewDesignEvent(string eventId) => Console.WriteLine("[GameAnalytics] design " + eventId);
    }
}
