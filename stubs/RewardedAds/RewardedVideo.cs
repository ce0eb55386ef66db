// Stand-in for a rewarded-video ad network: no network here, so a loaded video plays at once and counts as watched.
namespace RewardedAds
{
    public static class RewardedVideo
    {
        static bool loaded;

        public static void Load()
        {
            loaded = true;
        }

        public static bool IsLoaded()
        {
            return loaded;
        }

        public static void Show(System.Action onWatched)
        {
            if (!loaded)
            {
                return;
            }
            System.Console.WriteLine("Rewarded video played");
            loaded = false;
            onWatched();
        }
    }
}
