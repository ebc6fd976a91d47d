/*
 * Runs two ad networks side by side, Unity Ads and an AdMob wrapper reached through UM_AdManager
 * and GoogleMobileAd, and takes turns between them for rewarded videos and interstitials. The
 * network that showed last is kept in PlayerPrefs, and the next request tries the other one first,
 * falling back when the preferred one is not ready. Load callbacks from the AdMob side set ready
 * flags, and close callbacks request the next ad. Each scene load shows or hides the bottom banner
 * and, on game-over scenes, tries an interstitial gated by a cooldown stored as Unix seconds in
 * PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Id returned by UM_AdManager for the banner; DisplayBanner treats 0 as no banner created yet.
    /// </summary>
    public static int bannerId;

    /// <summary>
    /// PlayerPrefs keys that hold the Unix second at which the next ad of each kind is allowed;
    /// this class only writes the rewarded one.
    /// </summary>
    public static readonly string REWARDED_ADS_TIME_PREF = "rewTime";
    public static readonly string INTERSIATIAL_ADS_TIME_PREF = "intTime";

    /// <summary>
    /// Cooldowns in seconds, added to the current Unix time by SetNextAdsTime.
    /// </summary>
    private readonly int INTERSITIAL_ADS_COOLDOWN = 200;
    private readonly int REWARDED_ADS_COOLDOWN = 60;
    /// <summary>
    /// PlayerPrefs key holding LAST_AD_ADMOB or LAST_AD_UNITY, read to decide which network to try
    /// first.
    /// </summary>
    private readonly string LAST_AD_PREF = "lstad";
    private readonly string LAST_AD_ADMOB = "admob";
    private readonly string LAST_AD_UNITY = "unity";

    /// <summary>
    /// The rewarded flag is per instance while the interstitial flag is static; both are set by
    /// load callbacks and cleared on failure or show.
    /// </summary>
    private bool admobRewardAdLoaded = false;
    private static bool admobIntersitialLoaded = false;

    private static AdsManager s_Instance;
    /// <summary>
    /// Lazily finds the scene's AdsManager on first access and caches it.
    /// </summary>
    public static AdsManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<AdsManager>();
            }

            return s_Instance;
        }
    }

    /// <summary>
    /// When another AdsManager already exists this copy destroys itself, so UM_AdManager is
    /// initialised and sceneLoaded is subscribed only by the first one.
    /// </summary>
    private void Awake()
    {
        if (FindObjectsOfType<AdsManager>().Length > 1)
        {
            Destroy(gameObject);
        }
        else
        {
            UM_AdManager.Init();
            SceneManager.sceneLoaded += OnLevelFinishedLoading;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Keeps the manager alive across scene loads so the sceneLoaded handler and ad callbacks
        // survive.
        DontDestroyOnLoad(gameObject);

        // Banner and interstitial setup is skipped entirely once ads are removed, so the
        // interstitial flag then stays false.
        if (!IAPManager.Instance.IsAdsRemoved())
        {
            UM_AdManager.OnInterstitialLoaded += Loaded;
            UM_AdManager.OnInterstitialLoadFail += FaildToLoad;
            UM_AdManager.OnInterstitialClosed += HandleOnInterstitialClosed;

            CreateBanner();
            RequestInterstitial();
        }
        // Rewarded video wiring happens regardless of ad removal, so rewarded ads remain available
        // after the purchase.
        GoogleMobileAd.OnRewardedVideoLoaded += HandleOnRewardedVideoLoaded;
        GoogleMobileAd.OnRewardedVideoAdFailedToLoad += HandleOnRewardedVideoFailed;
        GoogleMobileAd.OnRewardedVideoAdClosed += HandleOnRewardedVideoClosed;
        GoogleMobileAd.OnRewarded += HandleAdmobReward;
        RequestAdmobRewardedVideo();
    }

    /// <summary>
    /// Removing a handler that was never added is a no-op, so this is harmless for a duplicate
    /// destroyed in Awake.
    /// </summary>
    private void OnDestroy()
    {
        UM_AdManager.OnInterstitialLoaded -= Loaded;
        UM_AdManager.OnInterstitialLoadFail -= FaildToLoad;
        UM_AdManager.OnInterstitialClosed -= HandleOnInterstitialClosed;
        GoogleMobileAd.OnRewardedVideoLoaded -= HandleOnRewardedVideoLoaded;
        GoogleMobileAd.OnRewardedVideoAdFailedToLoad -= HandleOnRewardedVideoFailed;
        GoogleMobileAd.OnRewardedVideoAdClosed -= HandleOnRewardedVideoClosed;
        GoogleMobileAd.OnRewarded -= HandleAdmobReward;
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    /// <summary>
    /// Alternates networks: if Unity showed last, AdMob is tried first and Unity is the fallback,
    /// otherwise the reverse. If neither is ready nothing is shown and no reward follows.
    /// </summary>
    public void ShowRewardedAd()
    {
        // With no stored value the default counts as AdMob, so the very first rewarded ad tries
        // Unity first.
        var lastAd = PlayerPrefs.GetString(LAST_AD_PREF, LAST_AD_ADMOB);
        Debug.Log("SYMMETRY: last ads " + lastAd);

        if (lastAd == LAST_AD_UNITY)
        {
            if (admobRewardAdLoaded)
            {
                Debug.Log("SYMMETRY: show admob");
                ShowAdmobRewardedAd();
            }
            else
            {
                Debug.Log("SYMMETRY: admob not ready, try show unity ads");
                if (IsUnityRewardedVideoReady())
                {
                    Debug.Log("SYMMETRY: show unity ads");
                    ShowUnityRewardedAd();
                }
            }
        }
        else
        {
            if (IsUnityRewardedVideoReady())
            {
                Debug.Log("SYMMETRY: show unity ads");
                ShowUnityRewardedAd();
            }
            else
            {
                Debug.Log("SYMMETRY: unity ads not ready, try show admob");
                if (admobRewardAdLoaded)
                {
                    Debug.Log("SYMMETRY: show admob");
                    ShowAdmobRewardedAd();
                }
            }
        }
    }

    /// <summary>
    /// The last-ad marker is written before showing; the reward itself arrives later through
    /// HandleShowResult.
    /// </summary>
    private void ShowUnityRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            PlayerPrefs.SetString(LAST_AD_PREF, LAST_AD_UNITY);
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void ShowAdmobRewardedAd()
    {
        if (admobRewardAdLoaded)
        {
            PlayerPrefs.SetString(LAST_AD_PREF, LAST_AD_ADMOB);
            GoogleMobileAd.ShowRewardedVideo();
            // A loaded AdMob video can be shown once, so the flag drops here and a new load is
            // requested only when the video closes.
            admobRewardAdLoaded = false;
        }
    }

    private void HandleOnRewardedVideoLoaded()
    {
        admobRewardAdLoaded = true;
    }

    private void HandleOnRewardedVideoFailed(int errorCode)
    {
        admobRewardAdLoaded = false;
    }

    private void HandleOnRewardedVideoClosed()
    {
        RequestAdmobRewardedVideo();
    }

    /// <summary>
    /// Mirrors the Finished branch of HandleShowResult so both networks set the same rewarded
    /// cooldown and fire the same reward event.
    /// </summary>
    private void HandleAdmobReward(string itemId, int count)
    {
        Debug.Log("The admob was successfully shown. Reward!");
        SetNextAdsTime(REWARDED_ADS_TIME_PREF, REWARDED_ADS_COOLDOWN);
        ApplicationEvents.OnVideoAdRewardPlayer();

    }

    public bool IsAdmobRewardAdLoaded()
    {
        if (admobRewardAdLoaded)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool IsUnityRewardedVideoReady()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Only a finished Unity video grants the reward; skipped and failed results only log.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                Debug.Log("The ad was successfully shown. Reward!");
                SetNextAdsTime(REWARDED_ADS_TIME_PREF, REWARDED_ADS_COOLDOWN);
                ApplicationEvents.OnVideoAdRewardPlayer();

                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// The cooldown starts when the ad is shown, not when it closes; the close callback then loads
    /// the next AdMob interstitial.
    /// </summary>
    private void ShowAdmobIntersitial()
    {
        admobIntersitialLoaded = false;
        PlayerPrefs.SetString(LAST_AD_PREF, LAST_AD_ADMOB);
        SetNextAdsTime(INTERSIATIAL_ADS_TIME_PREF, INTERSITIAL_ADS_COOLDOWN);
        UM_AdManager.ShowInterstitialAd();
    }

    /// <summary>
    /// Uses the "video" placement, separate from the "rewardedVideo" placement used for rewarded
    /// ads, and passes no result callback.
    /// </summary>
    private void ShowUnityIntersitial()
    {
        PlayerPrefs.SetString(LAST_AD_PREF, LAST_AD_UNITY);
        SetNextAdsTime(INTERSIATIAL_ADS_TIME_PREF, INTERSITIAL_ADS_COOLDOWN);
        Advertisement.Show("video");
    }

    /// <summary>
    /// Called from OnLevelFinishedLoading on game-over scenes; follows the same network alternation
    /// as ShowRewardedAd but first requires the interstitial cooldown to have passed.
    /// </summary>
    public void IntersitialShow()
    {
        Debug.Log("SYMMETRY: UM_AdManager.IsInited " + UM_AdManager.IsInited + ", admobIntersitialLoaded " + admobIntersitialLoaded + ", bannerLoaded " + UM_AdManager.IsBannerLoaded(bannerId) + ", Unity ads is initialized " + Advertisement.isInitialized + ", Unity ads is ready " + Advertisement.IsReady(string.Empty));
        // After ads are removed the scene hook is dropped, so later scene loads no longer call
        // banner or interstitial code.
        if (IAPManager.Instance.IsAdsRemoved())
        {
            SceneManager.sceneLoaded -= OnLevelFinishedLoading;
            return;
        }
        // GetAdsTIME returns 0 when the key is missing, so the first check always passes. If
        // neither network is ready, no cooldown is written and the next game-over scene tries
        // again.
        var nextadstime = GetAdsTIME(INTERSIATIAL_ADS_TIME_PREF);
        if (GetDatetime() >= nextadstime)
        {
            var lastAd = PlayerPrefs.GetString(LAST_AD_PREF, LAST_AD_ADMOB);
            Debug.Log("SYMMETRY: last ads " + lastAd);

            if (lastAd == LAST_AD_UNITY)
            {
                if (admobIntersitialLoaded)
                {
                    Debug.Log("SYMMETRY: show admob");
                    ShowAdmobIntersitial();
                }
                else
                {
                    Debug.Log("SYMMETRY: admob not ready, try show unity ads");
                    if (Advertisement.IsReady("video"))
                    {
                        Debug.Log("SYMMETRY: show unity ads");
                        ShowUnityIntersitial();
                    }
                }
            }
            else
            {
                if (Advertisement.IsReady("video"))
                {
                    Debug.Log("SYMMETRY: show unity ads");
                    ShowUnityIntersitial();
                }
                else
                {
                    Debug.Log("SYMMETRY: unity ads not ready, try show admob");
                    if (admobIntersitialLoaded)
                    {
                        Debug.Log("SYMMETRY: show admob");
                        ShowAdmobIntersitial();
                    }
                }
            }

            Debug.Log("SYMMETRY: IntersitialShow");
        }
    }

    /// <summary>
    /// Gets the ads tim e.
    /// </summary>
    /// <returns>The ads tim e.</returns>
    /// <param name="adKey">Ad key.</param>
    public static int GetAdsTIME(string adKey)
    {
        return PlayerPrefs.GetInt(adKey, 0);
    }

    /// <summary>
    /// Sets the next ads time.
    /// </summary>
    /// <param name="adKey">Ad key.</param>
    /// <param name="sec">Sec.</param>
    public static void SetNextAdsTime(string adKey, int sec)
    {
        // Example: at Unix second 1,000,000 an interstitial stores 1,000,200, and IntersitialShow
        // skips until GetDatetime reaches that value.
        int time = GetDatetime() + sec;

        PlayerPrefs.SetInt(adKey, time);
    }

    /// <summary>
    /// Creates a smart banner anchored at the bottom centre; it is shown or hidden later on scene
    /// loads.
    /// </summary>
    void CreateBanner()
    {
        bannerId = UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
        Debug.Log("SYMMETRY: bannerId " + bannerId);
    }

    public void DisplayBanner()
    {
        // Guards against showing before CreateBanner ran, which happens when ads were already
        // removed at Start.
        if (bannerId == 0)
        {
            return;
        }
        if (!IAPManager.Instance.IsAdsRemoved())
        {
            if (!UM_AdManager.IsBannerOnScreen(bannerId))
            {
                Debug.Log("banner show");
                UM_AdManager.ShowBanner(bannerId);
            }
        }
        else
        {
            DestroyBanner();
        }
    }

    private void HideBanner()
    {
        UM_AdManager.HideBanner(bannerId);
    }

    /// <summary>
    /// Also drops the sceneLoaded hook, so after this call no scene load shows banners or
    /// interstitials.
    /// </summary>
    public void DestroyBanner()
    {
        UM_AdManager.DestroyBanner(bannerId);
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    private void RequestInterstitial()
    {
        UM_AdManager.LoadInterstitialAd();
    }

    private void RequestAdmobRewardedVideo()
    {
        GoogleMobileAd.LoadRewardedVideo();
    }

    void FaildToLoad(int errorCode)
    {
        admobIntersitialLoaded = false;
        Debug.Log("OnInterstitialFailedLoading");
    }

    void Loaded()
    {
        admobIntersitialLoaded = true;
        Debug.Log("OnInterstitialLoaded");
    }

    /// <summary>
    /// Requests the next AdMob interstitial as soon as one closes; Loaded then sets the ready flag
    /// again.
    /// </summary>
    private void HandleOnInterstitialClosed()
    {
        RequestInterstitial();
    }

    /// <summary>
    /// Game-over scenes show the banner and then attempt an interstitial; every other scene hides
    /// the banner.
    /// </summary>
    private void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "GameOver" || scene.name == "GameOverSurvival")
        {
            DisplayBanner();
        } else
        {
            HideBanner();
        }
        if (scene.name == "GameOver" || scene.name == "GameOverSurvival")
        {
            IntersitialShow();
        }
    }

    /// <summary>
    /// Whole seconds since the Unix epoch in UTC, truncated to int; for example 1.5 days after the
    /// epoch gives 129600.
    /// </summary>
    public static int GetDatetime()
    {
        TimeSpan t = DateTime.UtcNow - new DateTime(1970, 1, 1);
        int secondsSinceEpoch = (int)t.TotalSeconds;
        return secondsSinceEpoch;
    }
}
