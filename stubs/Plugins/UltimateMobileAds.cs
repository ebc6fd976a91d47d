// Stand-in for the Ultimate Mobile ads plug-in (UM_AdManager, GoogleMobileAd, GADBannerSize): no ad service; interstitials load when asked and close when shown, rewarded videos load and reward, banners get ids from 1 up and remember their state. Each call prints a line.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize
{
    BANNER,
    SMART_BANNER
}

public static class UM_AdManager
{
    private class Banner
    {
        public bool onScreen;
        public bool destroyed;
    }

    private static readonly Dictionary<int, Banner> s_Banners = new Dictionary<int, Banner>();

    public static Action OnInterstitialLoaded = delegate { };
    public static Action<int> OnInterstitialLoadFail = delegate { };
    public static Action OnInterstitialClosed = delegate { };

    public static bool IsInited { get; private set; }

    public static void Init()
    {
        IsInited = true;
        Debug.Log("[Ads] init");
    }

    public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        int id = s_Banners.Count + 1;
        s_Banners[id] = new Banner();
        Debug.Log("[Ads] banner " + id + " created (" + anchor + ", " + size + ")");
        return id;
    }

    public static bool IsBannerLoaded(int id)
    {
        return s_Banners.ContainsKey(id) && !s_Banners[id].destroyed;
    }

    public static bool IsBannerOnScreen(int id)
    {
        return IsBannerLoaded(id) && s_Banners[id].onScreen;
    }

    public static void ShowBanner(int id)
    {
        SetOnScreen(id, true, "shown");
    }

    public static void HideBanner(int id)
    {
        SetOnScreen(id, false, "hidden");
    }

    public static void DestroyBanner(int id)
    {
        if (IsBannerLoaded(id))
        {
            s_Banners[id].onScreen = false;
            s_Banners[id].destroyed = true;
        }
        Debug.Log("[Ads] banner " + id + " destroyed");
    }

    public static void LoadInterstitialAd()
    {
        Debug.Log("[Ads] interstitial loaded");
        // The loaded event fires synchronously inside this call, where a real ad network reports
        // it later, after the download.
        OnInterstitialLoaded();
    }

    public static void ShowInterstitialAd()
    {
        Debug.Log("[Ads] interstitial shown and closed");
        OnInterstitialClosed();
    }

    private static void SetOnScreen(int id, bool onScreen, string what)
    {
        if (IsBannerLoaded(id))
        {
            s_Banners[id].onScreen = onScreen;
        }
        Debug.Log("[Ads] banner " + id + " " + what);
    }
}

public static class GoogleMobileAd
{
    public static Action OnRewardedVideoLoaded = delegate { };
    public static Action<int> OnRewardedVideoAdFailedToLoad = delegate { };
    public static Action OnRewardedVideoAdClosed = delegate { };
    public static Action<string, int> OnRewarded = delegate { };

    public static void LoadRewardedVideo()
    {
        Debug.Log("[AdMob] rewarded video loaded");
        OnRewardedVideoLoaded();
    }

    public static void ShowRewardedVideo()
    {
        Debug.Log("[AdMob] rewarded video shown");
        // The reward and the close both fire synchronously during this call, and the reward name
        // and amount are fixed.
        OnRewarded("reward", 1);
        OnRewardedVideoAdClosed();
    }
}
