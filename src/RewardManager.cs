/*
 * On each enable, decides whether to offer a daily diamond, a rate prompt or the PlayForFree view,
 * then waits until MobileMenuShow.menuVisible before showing them. Due times are stored in
 * PlayerPrefs as AdsManager timestamps, which the hour logs treat as seconds. Diamonds are added
 * to IAPManager when the daily popup is closed or the rate button is pressed.
 */
using UnityEngine;
using TMPro;

public class RewardManager : MonoBehaviour
{
    [SerializeField]
    private GameObject dailyRewardPopup;
    [SerializeField]
    private TextMeshProUGUI dailyCountText;

    [SerializeField]
    private GameObject rateUsPopup;
    [SerializeField]
    private TextMeshProUGUI rateCountText;

    private bool rewardReady;
    private bool rateUsReady;
    private bool playForFreeReady;

    private RectTransform m_DailyRect;

    private RectTransform m_RateUsRect;

    /// <summary>
    /// Formats counts for the popups, e.g. RATE_REWARD gives "5 x".
    /// </summary>
    private readonly string REWARD_FORMAT = "{0} x";
    private readonly int RATE_REWARD = 5;
    private readonly int DAILY_REWARD = 1;

    private readonly string REWARD_TIME_PREF = "lstRew";
    private readonly string RATE_TIME_PREF = "rtt";
    private readonly string RATE_CLICKED_PREF = "rtc";

    private int rateInterval = 259200; //3days
    private int dailyInterval = 64800;//18h

    private string appleAppUrl
    {
        get
        {
            return "itms-apps://itunes.apple.com/" + IOSNativeSettings.Instance.AppleId + "?mt=8";
        }
    }

    private string androidAppUrl
    {
        get
        {
            return "market://details?id=" + Application.identifier;
        }
    }

    private bool IsRated
    {
        get
        {
            // Any nonzero stored value counts as rated.
            int rateState = PlayerPrefs.GetInt(RATE_CLICKED_PREF, 0);
            if (rateState == 0)
            {
                return false;
            }
            return true;
        }
        set
        {
            if (value == true)
            {
                Debug.Log("SYMMETRY: rated!!");
                PlayerPrefs.SetInt(RATE_CLICKED_PREF, 1);
            }
            else
            {
                PlayerPrefs.SetInt(RATE_CLICKED_PREF, 0);
            }
        }
    }

    private RectTransform DailyRect
    {
        get
        {
            if (m_DailyRect == null)
            {
                m_DailyRect = dailyRewardPopup.GetComponent<RectTransform>();
            }
            return m_DailyRect;
        }
    }

    private RectTransform RateUsRect
    {
        get
        {
            if (m_RateUsRect == null)
            {
                m_RateUsRect = rateUsPopup.GetComponent<RectTransform>();
            }
            return m_RateUsRect;
        }
    }

    private void Start()
    {
        dailyRewardPopup.SetActive(false);
        rateUsPopup.SetActive(false);
    }

    private void OnEnable()
    {
        // Each enable sets either rewardReady or playForFreeReady, so either the daily popup or
        // the PlayForFree view follows.
        CheckDailyRewardTime(AdsManager.GetDatetime());
        CheckRateUS();
    }

    private void Update()
    {
        if (MobileMenuShow.menuVisible && rewardReady)
        {
            // Flags are cleared before acting, so each popup or view change happens once per
            // enable, in the first frame the menu is visible.
            rewardReady = false;
            HandleReward(AdsManager.GetDatetime());
        }

        if (MobileMenuShow.menuVisible && rateUsReady)
        {
            rateUsReady = false;
            ShowRatePopup();
        }

        if (MobileMenuShow.menuVisible && playForFreeReady)
        {
            playForFreeReady = false;

            ApplicationEvents.OnChangeView(ViewList.ViewType.PlayForFreeView);
        }
    }

    public void ShowDailyPopup()
    {
        dailyCountText.text = string.Format(REWARD_FORMAT, DAILY_REWARD);
        DailyRect.anchoredPosition = Vector2.zero;
        dailyRewardPopup.SetActive(true);
        // Moves the popup to the end of its parent so it draws above its siblings.
        DailyRect.SetAsLastSibling();
    }

    public void CloseDailyPopup()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);

        // The diamond is granted when the popup is closed, not when it appears.
        IAPManager.Instance.diamondsNumber += DAILY_REWARD;

        dailyRewardPopup.SetActive(false);
    }

    [ContextMenu("CheckRate")]
    private void CheckRateUS()
    {
        rateUsReady = false;
        if (!IsRated)
        {
            int rateTime = GetRateTime();
            // A stored 0 means no due time yet. The first check sets the due time to now plus
            // rateInterval, so the prompt waits 259200 seconds, or 72 hours, from that check.
            if (rateTime == 0)
            {
                int future = AdsManager.GetDatetime() + rateInterval;
                PlayerPrefs.SetInt(RATE_TIME_PREF, future);
                rateTime = future;
            }
            Debug.Log("SYMMETRY: Time to rate: " + (rateTime - AdsManager.GetDatetime()) / 3600f + " h");

            // The comparison is strict: at exactly the due time the prompt is not yet ready.
            if (AdsManager.GetDatetime() > rateTime)
            {
                rateUsReady = true;
            }
        }
    }

    private void HandleReward(int currentTimestamp)
    {
        // The next due time is stored before the popup shows, so a reward taken at time T makes
        // the next one due after T + 64800.
        SaveFutureTime(currentTimestamp);
        ShowDailyPopup();
    }

    private void SaveFutureTime(int currentTime)
    {
        int future = currentTime + dailyInterval;
        PlayerPrefs.SetInt(REWARD_TIME_PREF, future);
    }

    private int GetNextRewardTime()
    {
        return PlayerPrefs.GetInt(REWARD_TIME_PREF, 0);
    }

    private void CheckDailyRewardTime(int currentTimestamp)
    {
        // With no stored time, the default of 0 is compared, so the first check always gives a
        // reward.
        if (currentTimestamp > GetNextRewardTime())
        {
            Debug.Log("Symmetry:  reward ready");
            rewardReady = true;
        }
        else
        {
            playForFreeReady = true;
            Debug.Log("Symmetry: Time left to reward: " + (GetNextRewardTime() - currentTimestamp) / 3600f + " h");
        }
    }

    private void ShowRatePopup()
    {
        RateUsRect.anchoredPosition = Vector2.zero;
        rateCountText.text = string.Format(REWARD_FORMAT, RATE_REWARD);
        rateUsPopup.SetActive(true);
    }

    public void HideRatePopup()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);

        rateUsPopup.SetActive(false);
    }

    /// <summary>
    /// Always opens the Android store link; appleAppUrl is never used here.
    /// </summary>
    public void RateUs()
    {
        IsRated = true;
        IAPManager.Instance.diamondsNumber += RATE_REWARD;
        HideRatePopup();
        Application.OpenURL(androidAppUrl);
    }

    public void DoNotRate()
    {
        // Declining also sets the rated flag, so neither choice brings the prompt back.
        IsRated = true;
        HideRatePopup();
    }

    private int GetRateTime()
    {
        return PlayerPrefs.GetInt(RATE_TIME_PREF, 0);
    }


}
