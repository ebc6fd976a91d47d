/*
 * Toggles a power-saving mode that cycles between two render scales of the device's first-seen
 * screen size and keeps the chosen index in PlayerPrefs. Index 0 keeps the higher scale, shows
 * offSprite and blocks screen sleep. Index 1 lowers the scale, shows onSprite and uses the system
 * sleep setting. Other scripts read the stored index through the static GetResolutionIndex.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerSaving : MonoBehaviour
{
    [SerializeField]
    private Image resImage;
    [SerializeField]
    private Sprite onSprite;
    [SerializeField]
    private Sprite offSprite;

    private static readonly string RES_PREF = "resMob";

    private float[] resLevel;

    private int resLevelIndex;

    private float[] resLevelLow = { 1f, 0.75f, };

    private float[] resLevelHi = { 1f, 0.5f };

    private float[] resLevelSuperHi = { 0.8f, 0.5f };

    private int nativeScreenWidth
    {
        get
        {
            // The first read stores the current Screen size, so later reads keep returning the
            // size from before any SetResolution scaled it down.
            int width = PlayerPrefs.GetInt("NatWid", 0);
            if (width == 0)
            {
                PlayerPrefs.SetInt("NatWid", Screen.width);
                width = Screen.width;
            }
            return width;
        }
    }

    private int nativeScreenHeight
    {
        get
        {
            int height = PlayerPrefs.GetInt("NatHei", 0);
            if (height == 0)
            {
                PlayerPrefs.SetInt("NatHei", Screen.height);
                height = Screen.height;
            }
            return height;
        }
    }

    private void Start()
    {
        // Picks a scale table by native height. A height of 1080 falls in Hi, so at index 1 a
        // 1920x1080 screen renders at 960x540. Heights above 1400 start at 0.8 even at index 0.
        if (nativeScreenHeight > 1000 && nativeScreenHeight <= 1400)
        {
            resLevel = resLevelHi;
        }
        else if (nativeScreenHeight > 1400)
        {
            resLevel = resLevelSuperHi;
        }
        else
        {
            resLevel = resLevelLow;
        }

        resLevelIndex = GetResolutionIndex();
        SetResolution(resLevelIndex);
        SetWakelock(resLevelIndex);
    }

    public void ChangeResolution()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);

        // Each scale table has two entries, so the index only alternates: 0 goes to 1, and 1 back
        // to 0.
        resLevelIndex++;
        if (resLevelIndex >= resLevel.Length)
        {
            resLevelIndex = 0;
        }

        SetResolution(resLevelIndex);
        SetWakelock(resLevelIndex);
        FramerateLimiter.Instance.RefreshFramerate(resLevelIndex);
        PlayerPrefs.SetInt(RES_PREF, resLevelIndex);
    }

    public static int GetResolutionIndex()
    {
        return PlayerPrefs.GetInt(RES_PREF, 0);
    }


    private void SetWakelock(int index)
    {
        if (index == 0)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        else
        {
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    private void SetResolution(int index)
    {
        if (index == 0)
        {
            resImage.sprite = offSprite;
        }
        else
        {
            resImage.sprite = onSprite;
        }
        // Sets fullscreen at native size times the chosen factor, and the int cast truncates: 0.75
        // of 1366 is 1024.5 and sets 1024.
        Screen.SetResolution((int)(nativeScreenWidth * resLevel[index]), (int)(nativeScreenHeight * resLevel[index]), true);
    }
}
