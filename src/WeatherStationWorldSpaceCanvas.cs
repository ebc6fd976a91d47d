/*
 * Drives the weather station's world-space popup while the camera is zoomed in and the pointer is
 * over the station, the popup or its action button. The popup shows temperatures and icons for
 * today and the forecast days, repair or upgrade progress, and a repair or upgrade button with its
 * electricity cost. Start builds one day slot per station level plus one, and Update refills and
 * repositions these slots every frame from the station's level, power and broken state. Hovering
 * the button shows the cost and the hint. A refresh event or opening the popup hides the cost and
 * resets the icon, then shows the cost again after a second, and pressing the button repairs or
 * upgrades only when idle and when the electricity container holds enough.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

[RequireComponent(typeof(Animator))]
public class WeatherStationWorldSpaceCanvas : ASelectableCanvas, ISelectableSprite, ISelectableActionButton, ISelectableCanvas
{

    /// <summary>
    /// Language key passed to the hint panel whenever the popup opens.
    /// </summary>
    [SerializeField]
    private string hintLanguageKey;

    [SerializeField]
    private GameObject buttonSection;

    [SerializeField]
    private Image actionImage;

    [Space(10f), SerializeField]
    private Sprite repairSprite;

    [SerializeField]
    private Sprite upgradeSprite;

    /// <summary>
    /// These replace the repair or upgrade sprite while the cost is shown: the first when
    /// electricity covers the cost, the other when it falls short.
    /// </summary>
    [SerializeField]
    private Sprite actionCostOk;

    [SerializeField]
    private Sprite actionCostLow;

    [Space(10f), SerializeField]
    private Image actionProgress;

    [SerializeField]
    private Image currentResourcsProgress;

    [SerializeField]
    private Image maxCapacityProgress;

    [Space(10f), SerializeField]
    private TextMeshProUGUI actionCostMesh;

    [Space(10f), SerializeField]
    private Image noEnergy;

    /// <summary>
    /// Any inspector value is overwritten in Awake by the width of daysPrefab.
    /// </summary>
    [Space(10f), SerializeField]
    private float oneDayImageWidth;

    /// <summary>
    /// This array and dayWeather are both replaced in Start by maxLevel + 1 entries, one per
    /// created day slot.
    /// </summary>
    [SerializeField]
    private TextMeshProUGUI[] dayTemperature;

    [SerializeField]
    private TextMeshProUGUI currentdayTemperature;

    [SerializeField]
    private Image currentDayWeather;

    [SerializeField]
    private Image[] dayWeather;

    [SerializeField]
    private GameObject daysContainer;

    [SerializeField]
    private GameObject daysPrefab;

    private Canvas canvas;
    private WeatherStation weatherStation;
    private ElectroResourcesContainer electroContainer;
    /// <summary>
    /// These are working copies of the anchored positions; Update changes only their x.
    /// </summary>
    private Vector3 buttonSectionPos;
    /// <summary>
    /// The x of the button section as laid out in the scene, used as the base for the per-level
    /// offset in Update.
    /// </summary>
    private float startingButtonSectionPosX;
    private RectTransform m_buttonSectionRect;
    private Vector3 daysContainerPos;
    private RectTransform m_daysContainerRect;

    /// <summary>
    /// Fetches the RectTransform on first use and caches it; DaysContainerRect works the same way.
    /// </summary>
    private RectTransform ButtonSectionRect
    {
        get
        {
            if (m_buttonSectionRect == null) m_buttonSectionRect = buttonSection.GetComponent<RectTransform>();
            return m_buttonSectionRect;
        }
    }

    private RectTransform DaysContainerRect
    {
        get
        {
            if (m_daysContainerRect == null) m_daysContainerRect = daysContainer.GetComponent<RectTransform>();
            return m_daysContainerRect;
        }
    }

    /// <summary>
    /// Follows the station's broken state.
    /// </summary>
    public override bool IsBroken
    {
        get { return weatherStation.IsBroken; }
    }

    private void Awake()
    {
        // Caches the station, the container, the layout positions and the day width for Start and
        // Update.
        weatherStation = GameManager.WeatherStation;
        electroContainer = GameManager.ElectroContainer;
        GetComponent<Canvas>().worldCamera = Camera.main;
        mouseTrigger = GetComponentInParent<SpriteSelector>().gameObject.transform;
        buttonSectionPos = ButtonSectionRect.anchoredPosition;
        daysContainerPos = DaysContainerRect.anchoredPosition;
        startingButtonSectionPosX = ButtonSectionRect.anchoredPosition.x;
        oneDayImageWidth = daysPrefab.GetComponent<RectTransform>().sizeDelta.x;
        // Both handlers are removed in OnDestroy.
        ApplicationEvents.OnWorldSpaceCanvasUpdate += RefreshButton;
        ApplicationEvents.OnZoomOut += HideCanvas;
    }

    private void Start()
    {
        // There is one slot per level from 0 to maxLevel, e.g. maxLevel 3 gives four slots.
        dayTemperature = new TextMeshProUGUI[weatherStation.maxLevel + 1];
        dayWeather = new Image[weatherStation.maxLevel + 1];

        for (int i = 0; i < weatherStation.maxLevel + 1; i++)
        {
            GameObject day = Instantiate(daysPrefab, daysContainer.transform.position, Quaternion.identity);
            // Passing worldPositionStays as false keeps the prefab's local layout under the
            // container instead of keeping its world position.
            day.transform.SetParent(daysContainer.transform, false);
            day.name = "Day " + (i + 1).ToString();
            dayTemperature[i] = day.GetComponentInChildren<TextMeshProUGUI>();
            // Index 1 takes the second Image found, searching the day object itself first and then
            // its children in hierarchy order.
            dayWeather[i] = day.GetComponentsInChildren<Image>()[1];
            // Slots stay hidden until Update shows the ones the current level unlocks.
            day.SetActive(false);
        }
        currentResourcsProgress.fillAmount = 0;
        buttonSection.SetActive(false);
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnZoomOut -= HideCanvas;
        ApplicationEvents.OnWorldSpaceCanvasUpdate -= RefreshButton;
    }

    private void Update()
    {
        // The popup hides only when the pointer is off all three targets (station, popup and
        // button); the return skips all refreshing while it is hidden.
        if (!mouseOnCanvas && !mouseOnContainer && !mouseOnActionButton)
        {
            HideCanvas();
            return;
        }
        // Power states -1, 0 and 1 each pick a sprite in SetNoPowerNotification.
        SetNoPowerNotification(ObjectLightNoPowerSynchro.Instance.powerLightAnimState);

        // The button section is hidden at max level while working, and shown when broken (even at
        // max level) or below max level.
        if (!weatherStation.IsBroken && weatherStation.CurrentLevel == weatherStation.maxLevel)
        {
            buttonSection.SetActive(false);
        }
        else if (weatherStation.IsBroken)
        {
            buttonSection.SetActive(true);
        }
        else if (!weatherStation.IsBroken && weatherStation.CurrentLevel < weatherStation.maxLevel)
        {
            buttonSection.SetActive(true);
        }

        // Repair progress takes precedence if both flags are set; 0 empties the bar when idle.
        if (weatherStation.isRepairing)
        {
            actionProgress.fillAmount = weatherStation.repairProgress;
        }
        else if (weatherStation.isUpgrading)
        {
            actionProgress.fillAmount = weatherStation.upgradeProgress;
        }
        else
        {
            actionProgress.fillAmount = 0;
        }

        // Without power or when broken the reading shows "--". Otherwise the int cast truncates
        // toward zero, e.g. -3.7 shows as -3.
        if (!weatherStation.GotPower || weatherStation.IsBroken)
        {
            currentdayTemperature.text = string.Format(GameUiView.TEMPERATURE_FORMAT, "--");
        }
        else
        {
            currentdayTemperature.text = string.Format(GameUiView.TEMPERATURE_FORMAT,
                                                             ((int)weatherStation.CurrentTemperature).ToString());
        }

        // Today's icon reads Forecast at GameManager.Day; the slots read the days after it.
        SetWeatherIcon(currentDayWeather, GameManager.Day);

        for (int i = 0; i < dayWeather.Length; i++)
        {
            // Slot i shows day Day + i + 1 when i < CurrentLevel, and every slot shows at max
            // level. For example, with maxLevel 3, level 2 shows slots 0 and 1 (the next two days)
            // and level 3 shows all four.
            if ((i < weatherStation.CurrentLevel) || weatherStation.CurrentLevel == weatherStation.maxLevel)
            {
                dayWeather[i].transform.parent.gameObject.SetActive(true);
                if (!weatherStation.GotPower || weatherStation.IsBroken)
                {
                    dayTemperature[i].text = string.Format(GameUiView.TEMPERATURE_FORMAT, "--");
                }
                else
                {
                    dayTemperature[i].text = string.Format(GameUiView.TEMPERATURE_FORMAT,
                                                           ((int)weatherStation.Forecast[GameManager.Day + i + 1].Temperature).ToString());
                }
                SetWeatherIcon(dayWeather[i], GameManager.Day + i + 1);
            }
            else
            {
                dayWeather[i].transform.parent.gameObject.SetActive(false);
            }
        }
        // The button section moves right by one day width per level, e.g. start 50, width 100 and
        // level 2 give 250.
        buttonSectionPos.x = startingButtonSectionPosX + (oneDayImageWidth * weatherStation.CurrentLevel);
        ButtonSectionRect.anchoredPosition = buttonSectionPos;

        // Subtracting the same offset from the new button x puts the days container back at
        // startingButtonSectionPosX: 250 - 200 = 50 in the example above.
        daysContainerPos.x = ButtonSectionRect.anchoredPosition.x + (-1 * oneDayImageWidth * weatherStation.CurrentLevel);
        DaysContainerRect.anchoredPosition = daysContainerPos;

        // This bar shows the current-level upgrade progress, not stored resources.
        currentResourcsProgress.fillAmount = weatherStation.GetCurrentLevelUpgradeProgress();
    }

    /// <summary>
    /// Icon priority: no data when unpowered or broken; then the danger icon at or below
    /// WeatherSettings.WarningTemperature; then snowy when the first weather type is anything but
    /// None; otherwise sunny.
    /// </summary>
    private void SetWeatherIcon(Image icon, int day)
    {
        if (!weatherStation.GotPower || weatherStation.IsBroken)
        {
            icon.sprite = GameUiView.Instance.temperatureNoData;
        }
        else if (weatherStation.Forecast[day].Temperature <= WeatherSettings.WarningTemperature)
        {
            icon.sprite = GameUiView.Instance.temperatureDeath;
        }
        else if (weatherStation.Forecast[day].type[0] != WeatherType.None)
        {
            icon.sprite = GameUiView.Instance.temperatureSnowy;
        }
        else
        {
            icon.sprite = GameUiView.Instance.temperatureSunny;
        }
    }

    private void SetNoPowerNotification(int state)
    {
        // Any other state leaves the current sprite in place.
        switch (state)
        {
            case -1:
                noEnergy.sprite = ObjectLightNoPowerSynchro.Instance.transparent;
                break;
            case 0:
                noEnergy.sprite = ObjectLightNoPowerSynchro.Instance.energy0;
                break;
            case 1:
                noEnergy.sprite = ObjectLightNoPowerSynchro.Instance.energy1;
                break;
        }
    }

    /// <summary>
    /// Set action type based on weather station state (broken or not)
    /// </summary>
    void ShowButtonType()
    {
        // At max level while working nothing changes here; Update hides the section.
        if (weatherStation.IsBroken)
        {
            actionImage.sprite = repairSprite;
            buttonSection.SetActive(true);
        }
        else if (!weatherStation.IsBroken && weatherStation.CurrentLevel < weatherStation.maxLevel)
        {
            actionImage.sprite = upgradeSprite;
            buttonSection.SetActive(true);
        }
    }

    void ISelectableSprite.ElementEnterSprite(bool enter)
    {
        EnterContainer(enter);
    }

    void ISelectableSprite.ElementClickSprite()
    {
        EnterContainer(true);
    }

    /// <summary>
    /// Acts only while zoomed in. On enter, it keeps the trigger's x and y but pulls it to z -0.1,
    /// then sets and announces the hint. It activates the object before RefreshButton, whose
    /// coroutine start needs the object active.
    /// </summary>
    private void EnterContainer(bool enter)
    {
        if (GameCamera.Instance.IsZoomIn)
        {
            mouseOnContainer = enter;
            if (enter)
            {
                mouseTrigger.localPosition = new Vector3(mouseTrigger.localPosition.x, mouseTrigger.localPosition.y, -.1f);
                HintPanel.Instance.SetNewHintText(hintLanguageKey);
                ApplicationEvents.OnHintHover(true, GetInstanceID());
                gameObject.SetActive(true);
                AudioManager.Instance.PlayOnce(AudioManager.Instance.game_popupOn);
                RefreshButton();
            }
        }
    }

    void ISelectableActionButton.ElementEnterButton(bool enter)
    {
        // The button counts as a hover target, so moving from the station to its button keeps the
        // popup open.
        mouseOnActionButton = enter;
        ShowActionCost(enter);
    }

    /// <summary>
    /// When shown, it sets the repair or upgrade hint and reads the cost from the array at
    /// CurrentLevel. Text is white with the ok icon when ResourcesCount meets the cost (equal is
    /// enough), otherwise red with the low icon, and the upgrade branch also previews next-level
    /// progress on maxCapacityProgress. When hidden, it restores the old hint and the plain icon,
    /// hides the cost and empties the preview bar.
    /// </summary>
    private void ShowActionCost(bool show)
    {
        if (show)
        {
            if (weatherStation.IsBroken)
            {
                HintPanel.Instance.SetRepairHintText();
                if (electroContainer.ResourcesCount >= weatherStation.repairElectroCost[weatherStation.CurrentLevel])
                {
                    actionCostMesh.color = ColorSettings.ColorWhite;
                    actionImage.sprite = actionCostOk;
                }
                else
                {
                    actionCostMesh.color = ColorSettings.ColorRed;
                    actionImage.sprite = actionCostLow;
                }
                actionCostMesh.text = weatherStation.repairElectroCost[weatherStation.CurrentLevel].ToString();
            }
            else
            {
                HintPanel.Instance.SetUpgradeHintText();
                maxCapacityProgress.fillAmount = weatherStation.GetNextLevelUpgradeProgress();
                Debug.Log("next progress " + weatherStation.GetNextLevelUpgradeProgress());

                if (electroContainer.ResourcesCount >= weatherStation.nextUpgradeElectroCost[weatherStation.CurrentLevel])
                {
                    actionCostMesh.color = ColorSettings.ColorWhite;
                    actionImage.sprite = actionCostOk;
                }
                else
                {
                    actionCostMesh.color = ColorSettings.ColorRed;
                    actionImage.sprite = actionCostLow;
                }
                actionCostMesh.text = weatherStation.nextUpgradeElectroCost[weatherStation.CurrentLevel].ToString();
            }
            actionCostMesh.enabled = true;
        }
        else
        {
            HintPanel.Instance.SetOldHintText();
            if (weatherStation.IsBroken)
            {
                actionImage.sprite = repairSprite;
            }
            else
            {
                actionImage.sprite = upgradeSprite;
            }
            actionCostMesh.enabled = false;
            maxCapacityProgress.fillAmount = 0;
        }
    }

    /// <summary>
    /// Checks run in order: busy with a repair or upgrade, then broken and affordable, then working
    /// and affordable; anything else plays the error sound. Costs use the same CurrentLevel index
    /// as ShowActionCost, so the press checks the price that is shown.
    /// </summary>
    public void HandleButtonPress()
    {
        if (weatherStation.isRepairing || weatherStation.isUpgrading)
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_buttonWrong);
        }
        else if (weatherStation.IsBroken && electroContainer.ResourcesCount >= weatherStation.repairElectroCost[weatherStation.CurrentLevel])
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
            weatherStation.Repair();
        }
        else if (!weatherStation.IsBroken && electroContainer.ResourcesCount >= weatherStation.nextUpgradeElectroCost[weatherStation.CurrentLevel])
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
            weatherStation.Upgrade();
        }
        else
        {
            Debug.Log("lack of parts");
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_buttonWrong);
        }
    }

    /// <summary>
    /// Order matters: hide the cost, set the icon, then show the cost again after one second, unless
    /// at max level and not broken. The coroutine starts only while the object is active, since
    /// Unity refuses to start coroutines on an inactive object.
    /// </summary>
    private void RefreshButton()
    {
        ShowActionCost(false);
        ShowButtonType();
        if (gameObject.activeSelf && (weatherStation.IsBroken || weatherStation.CurrentLevel < weatherStation.maxLevel))
        {
            // Each call starts another routine, so several refreshes within one second each show
            // the cost again when their wait ends.
            StartCoroutine("ShowCostRoutine");
        }
    }

    IEnumerator ShowCostRoutine()
    {
        // After the wait the cost is shown whether or not the pointer is still on the button.
        yield return new WaitForSeconds(1);
        ShowActionCost(true);
    }

    /// <summary>
    /// Selects the first Button under the section through the EventSystem and returns true; returns
    /// false with no selection when the section is hidden.
    /// </summary>
    public override bool SetFocus()
    {
        if (buttonSection.activeSelf)
        {
            EventSystem.current.SetSelectedGameObject(buttonSection.GetComponentInChildren<Button>().gameObject);
            return true;
        }
        else
        {
            return false;
        }
    }
}
