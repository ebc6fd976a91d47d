using System.Collections.Generic;
using I2.Loc;
using UnityEngine;

/// <summary>
/// The player's options, kept in PlayerPrefs. The first use applies the saved language and
/// volume.
/// </summary>
public class AppConfig
{
    private const string LANGUAGE_KEY = "Language";
    private const string VOLUME_KEY = "Volume";
    private const string NOTIFICATIONS_KEY = "Notifications";
    private const string FULLSCREEN_KEY = "Fullscreen";
    private const string RESOLUTION_KEY = "Resolution";

    private const string DEFAULT_LANGUAGE = "English";
    private const int MAX_VOLUME = 10;

    private static AppConfig s_Instance;
    public static AppConfig Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new AppConfig();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// The statics go through Instance, so the saved settings are applied before anything reads
    /// them.
    /// </summary>
    public static string Language { get { return Instance.GetLanguage(); } }
    public static bool Notifications { get { return Instance.GetNotifications(); } }
    public static bool Fullscreen { get { return Instance.GetFullscreen(); } }

    /// <summary>
    /// The languages of the term file, in its column order.
    /// </summary>
    public string[] languagesDict;

    public List<Resolution> ResolutionList { get; private set; }

    private AppConfig()
    {
        languagesDict = LocalizationManager.GetAllLanguages().ToArray();
        ResolutionList = new List<Resolution>(Screen.resolutions);
        LocalizationManager.CurrentLanguage = GetLanguage();
        AudioListener.volume = GetVolume() / (float)MAX_VOLUME;
    }

    /// <summary>
    /// 0 when the saved language is not in the term file.
    /// </summary>
    public int GetCurrentLanguageIndex()
    {
        int index = System.Array.IndexOf(languagesDict, GetLanguage());
        return index < 0 ? 0 : index;
    }

    public void SetLanguage(string language)
    {
        LocalizationManager.CurrentLanguage = language;
        PlayerPrefs.SetString(LANGUAGE_KEY, language);
        PlayerPrefs.Save();
        ApplicationEvents.OnLanguageChanged(language);
    }

    /// <summary>
    /// 0 (mute) to 10 (full).
    /// </summary>
    public int GetVolume()
    {
        return PlayerPrefs.GetInt(VOLUME_KEY, MAX_VOLUME);
    }

    public void SetVolume(int volume)
    {
        volume = Mathf.Clamp(volume, 0, MAX_VOLUME);
        AudioListener.volume = volume / (float)MAX_VOLUME;
        PlayerPrefs.SetInt(VOLUME_KEY, volume);
        PlayerPrefs.Save();
    }

    public void SetNotifications(bool on)
    {
        PlayerPrefs.SetInt(NOTIFICATIONS_KEY, on ? 1 : 0);
        PlayerPrefs.Save();
    }

    public void SetFullscreen(bool on)
    {
        Screen.fullScreen = on;
        PlayerPrefs.SetInt(FULLSCREEN_KEY, on ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The saved choice; without one, the resolution the screen has (or the last, largest one).
    /// </summary>
    public int GetCurrentResolutionIndex()
    {
        int index = PlayerPrefs.GetInt(RESOLUTION_KEY, -1);
        if (index < 0 || index >= ResolutionList.Count)
        {
            index = ResolutionList.FindIndex(r => r.width == Screen.width && r.height == Screen.height);
        }
        return index < 0 ? ResolutionList.Count - 1 : index;
    }

    public void SetResolution(int index)
    {
        Resolution resolution = ResolutionList[index];
        Screen.SetResolution(resolution.width, resolution.height, GetFullscreen());
        PlayerPrefs.SetInt(RESOLUTION_KEY, index);
        PlayerPrefs.Save();
    }

    private string GetLanguage()
    {
        return PlayerPrefs.GetString(LANGUAGE_KEY, DEFAULT_LANGUAGE);
    }

    private bool GetNotifications()
    {
        return PlayerPrefs.GetInt(NOTIFICATIONS_KEY, 1) == 1;
    }

    private bool GetFullscreen()
    {
        return PlayerPrefs.GetInt(FULLSCREEN_KEY, Screen.fullScreen ? 1 : 0) == 1;
    }
}
