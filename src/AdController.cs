using RewardedAds;
using UnityEngine;

/// <summary>
/// Keeps a rewarded video loaded and gives the reward that ButtonHandler flagged once one is watched.
/// </summary>
public class AdController : MonoBehaviour
{
    public static bool rewardedLoaded;

    void Start()
    {
        RewardedVideo.Load();
    }

    void Update()
    {
        rewardedLoaded = RewardedVideo.IsLoaded();
    }

    public void ShowRewardedVideo()
    {
        RewardedVideo.Show(OnRewardedVideoWatched);
    }

    void OnRewardedVideoWatched()
    {
        if (ButtonHandler.rewardedForChest)
        {
            ButtonHandler.isWatchedAdForChest = true;
        }
        ButtonHandler.rewardedForGameOver = false;
        RewardedVideo.Load();
    }
}
