// Stands in for the Chartboost ads SDK (Chartboost). No ads network is reached: each call is
// logged and answered the way a network without ads answers, by failing to cache, on the next frame.
using System;
using UnityEngine;

public static class Chartboost
{
    // Raised only by a network that has ads to give.
#pragma warning disable 0067
    public static event Action<CBLocation> didCacheInterstitialEvent;
    public static event Action<string> didFinishInterstitialEvent;
    public static event Action didCacheMoreAppsEvent;
    public static event Action<string> didFinishMoreAppsEvent;
#pragma warning restore 0067
    public static event Action<CBLocation> didFailToCacheInterstitialEvent;
    public static event Action didFailToCacheMoreAppsEvent;

    public static void init(string androidAppId, string androidAppSignature, string iosAppId, string iosAppSignature, bool shouldRequestInterstitialsInFirstSession)
    {
        Debug.Log("Chartboost.init(" + androidAppId + ")");
    }

    public static void cacheInterstitial(CBLocation location)
    {
        Debug.Log("Chartboost.cacheInterstitial(" + location + ")");
        FailToCacheInterstitial(location);
    }

    public static void showInterstitial(CBLocation location)
    {
        Debug.Log("Chartboost.showInterstitial(" + location + ")");
        FailToCacheInterstitial(location);
    }

    public static void cacheMoreApps()
    {
        Debug.Log("Chartboost.cacheMoreApps()");
        Engine.nextFrame.Add(() => { if (didFailToCacheMoreAppsEvent != null) didFailToCacheMoreAppsEvent(); });
    }

    private static void FailToCacheInterstitial(CBLocation location)
    {
        Engine.nextFrame.Add(() => { if (didFailToCacheInterstitialEvent != null) didFailToCacheInterstitialEvent(location); });
    }
}
