/*
 * Shows a world-space popup for the food container, which can be broken as well as upgraded.
 * Pointer hover or click opens it while the camera is zoomed in, and Update closes it once the
 * pointer is off the sprite, the popup and the button. While open, Update shows a no-power
 * indicator, the section's visibility, the repair or upgrade progress and the resource count. A
 * broken container gets a repair action priced by repairElectroCost; otherwise the button upgrades
 * at nextUpgradeElectroCost. Both costs are paid from the electricity container.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Animator))]
public class FoodWorldSpaceCanvas : ASelectableCanvas, ISelectableSprite, ISelectableActionButton, ISelectableCanvas
{
    #region variables
    [SerializeField] private string hintLanguageKey;
    [SerializeField] private GameObject buttonSection;
    [SerializeField] private Image actionImage;
    [SerializeField] [Space(10)] private Sprite repairSprite;
    [SerializeField] private Sprite upgradeSprite;
    [SerializeField] private Sprite actionCostOk;
    [SerializeField] private Sprite actionCostLow;
    [SerializeField] [Space(10)] private Image actionProgress;
    [SerializeField] private Image currentResourcsProgress;
    [SerializeField] private Image maxCapacityProgress;
    [SerializeField] [Space(10)] private TextMeshProUGUI actionCostMesh;
    [SerializeField] private TextMeshProUGUI resourcesCountMesh;
    [SerializeField] [Space(10)] private Image noEnergy;
    [SerializeField] [Space] private Selectable firstToSelect;
    private Canvas canvas;
    private Button m_Button;

    private FoodResourcesContainer foodContainer;
    private ElectroResourcesContainer electroContainer;

    #endregion
    #region properties
    /// <summary>
    /// The broken state is forwarded directly from the food container.
    /// </summary>
    public override bool IsBroken => foodContainer.IsBroken;
    #endregion

    #region Unity's methods
    private void Awake()
    {
        mouseTrigger = GetComponentInParent<SpriteSelector>().gameObject.transform;
        foodContainer = GameManager.FoodContainer;
        electroContainer = GameManager.ElectroContainer;
        GetComponent<Canvas>().worldCamera = Camera.main;
        // These are subscribed in Awake and removed only in OnDestroy, so they keep working while
        // HideCanvas keeps the GameObject inactive.
        ApplicationEvents.OnWorldSpaceCanvasUpdate += RefreshButton;
        ApplicationEvents.OnZoomOut += HideCanvas;
        // The argument true finds the button even though Start hides its section.
        m_Button = GetComponentInChildren<Button>(true);
    }
    void Start()
    {
        buttonSection.SetActive(false);
    }

    void OnDestroy()
    {
        ApplicationEvents.OnZoomOut -= HideCanvas;
        ApplicationEvents.OnWorldSpaceCanvasUpdate -= RefreshButton;
    }

    void Update()
    {
        // Returns right after hiding, so nothing else is updated on the frame the popup closes.
        if (!mouseOnCanvas && !mouseOnContainer && !mouseOnActionButton)
        {
            HideCanvas();
            return;
        }
        // The indicator follows a shared animation state, so every popup that reads it shows the
        // same no-power frame.
        SetNoPowerNotification(ObjectLightNoPowerSynchro.Instance.powerLightAnimState);

        // The section is shown whenever the container is broken, whatever its level, or when it is
        // intact and below max level. It is hidden only when it is intact at max level.
        if (!foodContainer.IsBroken && foodContainer.CurrentLevel == foodContainer.maxLevel)
        {
            buttonSection.SetActive(false);
        }
        else if (foodContainer.IsBroken)
        {
            buttonSection.SetActive(true);
        }
        else if (!foodContainer.IsBroken && foodContainer.CurrentLevel < foodContainer.maxLevel)
        {
            buttonSection.SetActive(true);
        }

        // Repair progress is checked first, so if both flags were set the bar would show repair
        // progress.
        if (foodContainer.isRepairing)
        {
            actionProgress.fillAmount = foodContainer.repairProgress;
        }
        else if (foodContainer.isUpgrading)
        {
            actionProgress.fillAmount = foodContainer.upgradeProgress;
        }
        else
        {
            actionProgress.fillAmount = 0f;
        }
        resourcesCountMesh.text = string.Format(GameUiView.RESOURCES_FORMAT, foodContainer.ResourcesCount, foodContainer.MaxCapacityOnCurrentLevel);

        currentResourcsProgress.fillAmount = foodContainer.GetCurrentResourcesProgress();
    }
    #endregion

    #region Class methods
    /// <summary>
    /// State -1 shows the transparent sprite, and 0 and 1 show the two energy sprites. Any other
    /// value leaves the current sprite in place.
    /// </summary>
    private void SetNoPowerNotification(int state)
    {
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
    /// The broken check comes first, so a broken container shows the repair icon even below max
    /// level.
    /// </summary>
    private void ShowButtonType()
    {
        if (foodContainer.IsBroken)
        {
            actionImage.sprite = repairSprite;
            buttonSection.SetActive(true);
        }
        else if (!foodContainer.IsBroken && foodContainer.CurrentLevel < foodContainer.maxLevel)
        {
            actionImage.sprite = upgradeSprite;
            buttonSection.SetActive(true);
        }
    }
    /// <summary>
    /// A press while repairing or upgrading is refused. A broken container can only be repaired and
    /// an intact one only upgraded. For example, if the container is broken with a repair cost of
    /// 30 and there are 20 electricity, the upgrade branch is skipped and the wrong sound plays.
    /// </summary>
    public void HandleButtonPress()
    {
        if (foodContainer.isRepairing || foodContainer.isUpgrading)
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_buttonWrong);
            return;
        }

        if (foodContainer.IsBroken && electroContainer.ResourcesCount >= foodContainer.repairElectroCost[foodContainer.CurrentLevel])
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
            foodContainer.Repair();
        }
        else if (!foodContainer.IsBroken && electroContainer.ResourcesCount >= foodContainer.nextUpgradeElectroCost[foodContainer.CurrentLevel])
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
            foodContainer.Upgrade();
        }
        else
        {
            Debug.Log("lack of parts");
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_buttonWrong);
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
    private void EnterContainer(bool enter)
    {
        if (GameCamera.Instance.IsZoomIn)
        {
            mouseOnContainer = enter;
            if (enter)
            {
                HintPanel.Instance.SetNewHintText(hintLanguageKey);
                ApplicationEvents.OnHintHover(true, GetInstanceID());
                // Only z is changed, so the trigger keeps its x and y while pushed forward.
                // HideCanvas resets it to zero.
                mouseTrigger.localPosition = new Vector3(mouseTrigger.localPosition.x, mouseTrigger.localPosition.y, -0.1f);
                gameObject.SetActive(true);
                AudioManager.Instance.PlayOnce(AudioManager.Instance.game_popupOn);
                // This runs after activation, because RefreshButton starts its cost coroutine only
                // on an active GameObject.
                RefreshButton();
            }
        }
    }

    void ISelectableActionButton.ElementEnterButton(bool enter)
    {
        mouseOnActionButton = enter;
        ShowActionCost(enter);
    }

    /// <summary>
    /// Both the repair and upgrade branches index their cost array by CurrentLevel and color the
    /// cost the same way. Only the upgrade branch previews next-level capacity on
    /// maxCapacityProgress. Passing false restores the plain repair or upgrade icon and the current
    /// capacity.
    /// </summary>
    private void ShowActionCost(bool show)
    {
        if (show)
        {
            if (foodContainer.IsBroken)
            {
                HintPanel.Instance.SetRepairHintText();
                if (electroContainer.ResourcesCount >= foodContainer.repairElectroCost[foodContainer.CurrentLevel])
                {
                    actionImage.sprite = actionCostOk;
                    actionCostMesh.color = ColorSettings.ColorWhite;
                }
                else
                {
                    actionImage.sprite = actionCostLow;
                    actionCostMesh.color = ColorSettings.ColorRed;
                }
                actionCostMesh.text = foodContainer.repairElectroCost[foodContainer.CurrentLevel].ToString();
            }
            else
            {
                HintPanel.Instance.SetUpgradeHintText();
                maxCapacityProgress.fillAmount = foodContainer.GetNextLevelCapacityProgress();
                if (electroContainer.ResourcesCount >= foodContainer.nextUpgradeElectroCost[foodContainer.CurrentLevel])
                {
                    actionImage.sprite = actionCostOk;
                    actionCostMesh.color = ColorSettings.ColorWhite;
                }
                else
                {
                    actionImage.sprite = actionCostLow;
                    actionCostMesh.color = ColorSettings.ColorRed;
                }
                actionCostMesh.text = foodContainer.nextUpgradeElectroCost[foodContainer.CurrentLevel].ToString();
            }
            actionCostMesh.enabled = true;
        }
        else
        {
            HintPanel.Instance.SetOldHintText();
            if (foodContainer.IsBroken)
            {
                actionImage.sprite = repairSprite;
            }
            else
            {
                actionImage.sprite = upgradeSprite;
            }
            actionCostMesh.enabled = false;
            maxCapacityProgress.fillAmount = foodContainer.GetCurrentCapacityProgress();
        }
    }
    private void RefreshButton()
    {
        ShowActionCost(false);
        ShowButtonType();
        // A cost is revealed if there is something to do: a repair when broken, or an upgrade
        // below max level.
        if (gameObject.activeSelf && (foodContainer.IsBroken || foodContainer.CurrentLevel < foodContainer.maxLevel))
        {
            StartCoroutine("ShowCostRoutine");
        }
    }

    private IEnumerator ShowCostRoutine()
    {
        // This waits one second of scaled time, then shows the cost even if the pointer is not
        // over the button.
        yield return new WaitForSeconds(1f);
        ShowActionCost(true);
    }

    /// <summary>
    /// The broken check comes before isRepairing, so a broken container takes focus even while a
    /// repair is running. An intact container takes focus only when it is below max level and not
    /// upgrading. The return value reports whether the button was selected.
    /// </summary>
    bool ISelectableCanvas.SetFocus()
    {
        if (foodContainer.IsBroken)
        {
            EventSystem.current.SetSelectedGameObject(m_Button.gameObject);

            return true;
        }
        else if (foodContainer.isRepairing)
        {
            return false;
        }
        else if(foodContainer.CurrentLevel < foodContainer.maxLevel  && !foodContainer.isUpgrading)
        {
            EventSystem.current.SetSelectedGameObject(m_Button.gameObject);

            return true;
        }

        return false;
    }
    #endregion
}
