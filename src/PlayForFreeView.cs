/*
 * Shows a "play for free" popup when the PlayForFreeView view is selected, unless ads are removed,
 * at most once per interval. The next allowed time is stored in PlayerPrefs. Any other view hides
 * the popup.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayForFreeView : MonoBehaviour {

    [SerializeField]
    private GameObject popup;

    private RectTransform m_Rect;

    private RectTransform Rect {
        get {
            if (m_Rect == null) {
                m_Rect = popup.GetComponent<RectTransform>();
            }
            return m_Rect;
        }
    }

    #region Singleton

    private static PlayForFreeView s_Instance = null;

    public static PlayForFreeView Instance {
        get {
            if (s_Instance == null) {
                s_Instance = FindObjectOfType<PlayForFreeView>();
            }
            return s_Instance;
        }
    }

    #endregion

    private void Awake() {
        // Centres the popup's RectTransform before the first show.
        Rect.anchoredPosition = Vector2.zero;
        ApplicationEvents.OnChangeView += ChangeVisibility;
    }

    private void OnDestroy() {
        ApplicationEvents.OnChangeView -= ChangeVisibility;
    }

    /// <summary>
    /// 60*60*26 = 93600. The log below divides by 3600, so it reports this as 26 h.
    /// </summary>
    int popupInterval = 60 * 60 * 26;
    readonly string POPUP_TIME_PREF = "pffpt";

    void CheckAndShowPopup()
    {
        if (IAPManager.Instance.IsAdsRemoved())
        {
            return;
        }

        int currentTime = AdsManager.GetDatetime();
        
        // With no saved value the stored time defaults to 0, so the first check shows the popup
        // whenever the current time is positive.
        if (currentTime > GetNextPopupTime())
        {
            Debug.Log("Symmetry:  play for free popup ready");
            popup.SetActive(true);
            // The next time is counted from when the popup is shown, not from when it is closed.
            SaveFutureTime(currentTime);
        }
        else
        {
            float time = (GetNextPopupTime() - currentTime) / 3600f;
            Debug.Log("Symmetry: play for free popup not ready: " + time + " h");
        }
    }

    void SaveFutureTime(int currentTime)
    {
        PlayerPrefs.SetInt(POPUP_TIME_PREF, currentTime + popupInterval);
    }

    int GetNextPopupTime()
    {
        return PlayerPrefs.GetInt(POPUP_TIME_PREF, 0);
    }


    public void OnClosePopupClicked()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        popup.SetActive(false);
    }

    public void OnRemoveAdsClicked()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.ShopView);
    }

    void ChangeVisibility(ViewList.ViewType view) {
        if (view == ViewList.ViewType.PlayForFreeView) {
            CheckAndShowPopup();
        }
        else {
            popup.SetActive(false);
        }
    }
}
