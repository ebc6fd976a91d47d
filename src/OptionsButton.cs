/*
 * Drives one row of an options menu. At Start it trims the row to the parts its buttonType uses,
 * then fills the value label from AppConfig. It fills the label again whenever ApplicationEvents
 * reports a language change. Clicks play a sound and hand the change to MenuManager, passing this
 * row so the manager can act on it, while Back broadcasts ViewType.None. Hover, through the
 * pointer calls or ISelectableUI, shows and hides the row's side controls.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

[RequireComponent(typeof(TextMeshProUGUI))]
public class OptionsButton : MonoBehaviour, ISelectableUI
{
    public enum OptionButtonType { Language, Volume, Notifications, Display, Resolution, Back }

    public OptionButtonType buttonType;

    [Space(10)]
    [Header("Text object references")]
    [SerializeField]
    private TextMeshProUGUI titleText;

    [SerializeField]
    private TextMeshProUGUI valueText;

    [Space(10)]
    [SerializeField]
    [Header("Settings controls")]
    private GameObject controlsParent;

    [Space(10)]
    [Header("Required for volume settings")]
    [SerializeField]
    private GameObject volumeLevelsParent;
    [SerializeField]
    private GameObject[] volumeLevels = new GameObject[10];

    private void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so the row hears language changes even
        // while inactive and no handler is left pointing at a destroyed row.
        ApplicationEvents.OnLanguageChanged += OnLanguageChanged;
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnLanguageChanged -= OnLanguageChanged;
    }

    private void Start()
    {
        // Must run first because it removes the parts this type does not use. Destroy takes effect
        // at frame end, so the rest of Start still runs even on rows it removes.
        SetButtonType();
        RefreshValueText();
        OnLanguageChanged(AppConfig.Language);
    }

    public void RefreshValueText()
    {
        switch (buttonType)
        {
            case OptionButtonType.Language:
                Debug.Log("refresh language text , new key " + AppConfig.Language + ", l2 language " + LocalizationManager.CurrentLanguage);
                // The key is built from the language setting, so a setting value X looks up
                // "Menu/X".
                SetValueLanguageKeyFromString("Menu/" + AppConfig.Language);
                break;
            case OptionButtonType.Volume:
                // Volume rows have no value label; MenuManager receives the level objects instead.
                MenuManager.Instance.SetStartVolume(volumeLevels);
                break;
            case OptionButtonType.Notifications:
                if (AppConfig.Notifications)
                {
                    // The argument is already display text and goes to the label unchanged.
                    SetValueLanguageKeyFromEnum(ScriptLocalization.Menu.on);
                }
                else
                {
                    SetValueLanguageKeyFromEnum(ScriptLocalization.Menu.off);
                }
                break;
            case OptionButtonType.Display:
                if (AppConfig.Fullscreen)
                {
                    SetValueLanguageKeyFromEnum(ScriptLocalization.Menu.fullScreen);
                }
                else
                {
                    SetValueLanguageKeyFromEnum(ScriptLocalization.Menu.window);
                }
                break;
            case OptionButtonType.Resolution:
                int index = AppConfig.Instance.GetCurrentResolutionIndex();
                // Shows width and height of the current list entry, e.g. an entry of 1920 by 1080
                // reads "1920x1080".
                valueText.text = AppConfig.Instance.ResolutionList[index].width.ToString() + "x" + AppConfig.Instance.ResolutionList[index].height.ToString();
                break;
            case OptionButtonType.Back:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// left gives the direction for Language, Volume and Resolution; Notifications, Display and
    /// Back ignore it.
    /// </summary>
    public void ButtonClick(bool left)
    {
        PlayClickSound();

        switch (buttonType)
        {
            case OptionButtonType.Language:
                MenuManager.Instance.SetLanguage(left, this);
                break;
            case OptionButtonType.Volume:
                MenuManager.Instance.SetVolume(left, volumeLevels);
                break;
            case OptionButtonType.Notifications:
                MenuManager.Instance.SetNotifications(this);
                break;
            case OptionButtonType.Display:
                MenuManager.Instance.SetFullscreen(this);
                break;
            case OptionButtonType.Resolution:
                MenuManager.Instance.SetResolution(left, this);
                break;
            case OptionButtonType.Back:
                // OptionsView hides itself for any view but MenuRightPanelView, so ViewType.None
                // closes this options panel.
                ApplicationEvents.OnChangeView(ViewList.ViewType.None);
                break;
            default:
                break;
        }
    }

    void ISelectableUI.ElementEnterUI(bool enter)
    {
        if (enter)
        {
            OnPointerEnter();
        }
        else
        {
            OnPointerExit();
        }
    }

    void ISelectableUI.ElementClickUI()
    { }

    public void OnPointerEnter()
    {
        PlayOnHoverSound();
        // controlsParent is optional; rows without one only play the hover sound.
        if (controlsParent != null)
        {
            controlsParent.SetActive(true);
        }
    }

    public void OnPointerExit()
    {
        if (controlsParent != null)
        {
            controlsParent.SetActive(false);
        }
    }

    private void SetButtonType()
    {
        if (buttonType != OptionButtonType.Volume)
        {
            // Non-volume rows lose the level bar and Volume rows lose the value label, which is
            // why later refreshes must not touch valueText on Volume rows.
            Destroy(volumeLevelsParent);
        }
        else
        {
            Destroy(valueText);
        }

        if (buttonType == OptionButtonType.Resolution || buttonType == OptionButtonType.Display)
        {
            // Resolution and Display rows are removed entirely, so those options never appear.
            Destroy(gameObject);
        }
    }

    private void OnLanguageChanged(string lng)
    {
        // Volume and Resolution rows have no translated text to refresh.
        if (buttonType != OptionButtonType.Volume && buttonType != OptionButtonType.Resolution)
        {
            RefreshValueText();
        }
    }

    private void SetValueLanguageKeyFromString(string key)
    {
        Debug.Log("get from l2 " + ScriptLocalization.Get(key));
        valueText.text = ScriptLocalization.Get(key);
    }

    private void SetValueLanguageKeyFromEnum(string enumKey)
    {
        // The string is written as given, with no lookup.
        valueText.text = enumKey;
    }

    private void PlayOnHoverSound()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_MouseHover);
    }

    private void PlayClickSound()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
    }
}
