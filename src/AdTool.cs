using System;
using System.Collections;
using UnityEngine;

/// <summary> 广告工具类: full-screen ads and rewarded videos through the ad SDK </summary>
public static class AdTool
{
    public enum AdShowType
    {
        TableScreenAd01, TableScreenAd04, TableScreenAd05,
        VideoAd01, VideoAd02, VideoAd03, VideoAd04, VideoAd05, VideoAd06, VideoAd07
    }

    /// <summary>
    /// Table-screen types show a full-screen ad. Video types play a rewarded video, and success
    /// runs only once the SDK reports the video watched, so the reward comes from a finished video.
    /// </summary>
    public static void ShowAdAndVideo(AdShowType type, Action success = null, Action fail = null)
    {
        if (type < AdShowType.VideoAd01)
        {
            Adunion4Unity.Instance.ShowInterstitial();
        }
        else
        {
            Adunion4Unity.Instance.ShowVideo(delegate { if (success != null) success(); });
        }
    }

    /// <summary> Waits delay seconds of game time, then shows the ad (run it as a coroutine). </summary>
    public static IEnumerator ShowAdAndVideoDelay(AdShowType type, float delay)
    {
        yield return new WaitForSeconds(delay);
        ShowAdAndVideo(type);
    }
}
