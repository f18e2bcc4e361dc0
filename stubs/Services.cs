// Stand-ins for the outside services the game reports to: the Umeng and Rangers analytics SDKs and
// the ad SDK. Nothing here reaches a service; each call is logged. The ad stand-in has ads on, loads
// nothing, and reports every ad as watched. Only the members the game calls are here.
using System;
using System.Collections;
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Debug.Log("Umeng start: " + appKey + ", " + channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            Debug.Log("Umeng log enabled: " + value);
        }
    }
}

public class RangersSDK : MonoBehaviour
{
    public void OnPurchase() { Debug.Log("Rangers: purchase"); }

    public void OnRegister() { Debug.Log("Rangers: register"); }
}

public class AdSDK
{
    public static bool IsAd() { return true; }

    public void LoadRewardAd() { Debug.Log("Ad: load reward ad (nothing to load)"); }

    public IEnumerator loadVideo()
    {
        Debug.Log("Ad: load video (nothing to load)");
        yield break;
    }

    /// <summary>Reports the ad as watched: the reward callback runs at once.</summary>
    public void PlayeGameAd(Action callback)
    {
        Debug.Log("Ad: played");
        callback();
    }
}
