// Stand-in for the GameAnalytics SDK: no analytics service here, so each event is printed.
namespace GameAnalyticsSDK
{
    /// <summary>
    /// Nothing is checked or sent here, while the real SDK validates each event and drops invalid
    /// ones.
    /// </summary>
    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus status, string progression)
        {
            System.Console.WriteLine("GameAnalytics progression " + status + " " + progression);
        }

        public static void NewBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
        {
            System.Console.WriteLine("GameAnalytics business " + currency + " " + amount + " " + itemType + " " + itemId + " " + cartType);
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
            System.Console.WriteLine("GameAnalytics design " + eventName + " " + eventValue);
        }
    }
}
