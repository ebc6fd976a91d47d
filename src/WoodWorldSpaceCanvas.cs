/*
 * Drives the wood container's world-space popup while the camera is zoomed in and the container is
 * hovered. The popup shows stored wood against current capacity, upgrade progress, and an upgrade
 * button priced in electricity. Update refreshes the bars and the count every frame and shows the
 * button only below max level, and hovering the button swaps in the cost and a preview of
 * next-level capacity. A refresh event or opening the popup hides the cost and resets the icon,
 * then shows the cost again after a second, and pressing the button upgrades only when idle and
 * when electricity covers the cost.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

[RequireComponent(typeof(Animator))]
public class WoodWorldSpaceCanvas : ASelectableCanvas, ISelectableSprite, ISelectableActionButton, ISelectableCanvas
{
    [SerializeField]
    private string hintLanguageKey;

    [SerializeField]
    private GameObject buttonSection;

    [SerializeField]
    private Image actionImage;

    [Space(10f), SerializeField]
    private Sprite upgradeSprite;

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

    [SerializeField]
    private TextMeshProUGUI resourcesCountMesh;

    [Space, SerializeField]
    private Selectable firstToSelect;

    private Canvas canvas;
    private Button m_Button;
    WoodResourcesContainer woodContainer;
    ElectroResourcesContainer electroContainer;

    /// <summary>
    /// Reported as never broken, though SetFocus checks the wood container's own IsBroken.
    /// </summary>
    public override bool IsBroken
    {
        get
        {
            return false;
        }
    }

    private void Awake()
    {
        GetComponent<Canvas>().worldCamera = Camera.main;
        mouseTrigger = GetComponentInParent<SpriteSelector>().gameObject.transform;
        woodContainer = GameManager.WoodContainer;
        electroContainer = GameManager.ElectroContainer;
        ApplicationEvents.OnWorldSpaceCanvasUpdate += RefreshButton;
        ApplicationEvents.OnZoomOut += HideCanvas;
        // Awake runs before Start deactivates buttonSection, and GetComponentInChildren skips
        // inactive objects by default, so the button is found here while it is still active.
        m_Button = GetComponentInChildren<Button>();
    }

    private void Start()
    {
        buttonSection.SetActive(false);
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnZoomOut -= HideCanvas;
        ApplicationEvents.OnWorldSpaceCanvasUpdate -= RefreshButton;
    }

    private void Update()
    {
        // After hiding, the rest of Update still runs this frame.
        if (!mouseOnCanvas && !mouseOnContainer && !mouseOnActionButton)
        {
            HideCanvas();
        }

        // The button section is hidden at max level and shown below it.
        if (woodContainer.CurrentLevel == woodContainer.maxLevel)
        {
            buttonSection.SetActive(false);
        }
        else if (woodContainer.CurrentLevel < woodContainer.maxLevel)
        {
            buttonSection.SetActive(true);
        }

        if (woodContainer.isUpgrading)
        {
            actionProgress.fillAmount = woodContainer.upgradeProgress;
        }
        else
        {
            actionProgress.fillAmount = 0;
        }

        // Shows stored wood and the current level's capacity through RESOURCES_FORMAT.
        resourcesCountMesh.text = string.Format(GameUiView.RESOURCES_FORMAT, woodContainer.ResourcesCount, woodContainer.MaxCapacityOnCurrentLevel);
        currentResourcsProgress.fillAmount = woodContainer.GetCurrentResourcesProgress();
    }

    /// <summary>
    /// Set action type based on wood container level
    /// </summary>
    void ShowButtonType()
    {
        if (woodContainer.CurrentLevel < woodContainer.maxLevel)
        {
            actionImage.sprite = upgradeSprite;
            buttonSection.SetActive(true);
        }
    }

    public void ShowActionCost(bool show)
    {
        if (show)
        {
            HintPanel.Instance.SetUpgradeHintText();
            // Previews next-level capacity on the capacity bar while the cost is shown.
            maxCapacityProgress.fillAmount = woodContainer.GetNextLevelCapacityProgress();

            // Equal counts as enough, e.g. 20 electricity against a cost of 20 gives the ok icon
            // and white text.
            if (electroContainer.ResourcesCount >= woodContainer.nextUpgradeElectroCost[woodContainer.CurrentLevel])
            {
                actionImage.sprite = actionCostOk;
                actionCostMesh.color = ColorSettings.ColorWhite;
            }
            else
            {
                actionImage.sprite = actionCostLow;
                actionCostMesh.color = ColorSettings.ColorRed;
            }
            actionCostMesh.text = woodContainer.nextUpgradeElectroCost[woodContainer.CurrentLevel].ToString();
            actionCostMesh.enabled = true;
        }
        else
        {
            HintPanel.Instance.SetOldHintText();
            actionImage.sprite = upgradeSprite;
            actionCostMesh.enabled = false;
            // Hiding restores the current capacity rather than emptying the bar.
            maxCapacityProgress.fillAmount = woodContainer.GetCurrentCapacityProgress();
        }
    }

    public void HandleButtonPress()
    {
        // A press during an upgrade is always refused; otherwise affordability alone decides.
        if (woodContainer.isUpgrading)
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_buttonWrong);
        }
        else if (electroContainer.ResourcesCount >= woodContainer.nextUpgradeElectroCost[woodContainer.CurrentLevel])
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
            woodContainer.Upgrade();
        }
        else
        {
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

    /// <summary>
    /// Acts only while zoomed in. On enter, it keeps the trigger's x and y, pulls it to z -0.1 and
    /// sets the hint, then activates the object before RefreshButton so that the activeSelf check
    /// passes and the cost routine can start.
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
        // The button counts as a hover target, so the popup stays open while the pointer is over
        // it.
        mouseOnActionButton = enter;
        ShowActionCost(enter);
    }

    /// <summary>
    /// Hide the cost, set the icon, then show the cost after one second unless at max level. The
    /// coroutine starts only while the object is active, since Unity refuses to start coroutines on
    /// an inactive object.
    /// </summary>
    private void RefreshButton()
    {
        ShowActionCost(false);
        ShowButtonType();

        if (gameObject.activeSelf && woodContainer.CurrentLevel < woodContainer.maxLevel)
        {
            // Each call starts another routine, so several refreshes within one second each show
            // the cost when their wait ends.
            StartCoroutine("ShowCostRoutine");
        }
    }

    IEnumerator ShowCostRoutine()
    {
        yield return new WaitForSeconds(1);
        // Runs whether or not the pointer is still on the button.
        ShowActionCost(true);
    }

    private void NotifyNoEnergy(bool notWorking)
    {
    }

    /// <summary>
    /// When the container is broken the button is selected; while repairing or upgrading, focus is
    /// declined; otherwise the button is selected only below max level. The return value tells the
    /// caller whether a selection was made.
    /// </summary>
    public override bool SetFocus()
    { 
        if (woodContainer.IsBroken)
        {
            EventSystem.current.SetSelectedGameObject(m_Button.gameObject);
            return true;
        }
        else if (woodContainer.isRepairing || woodContainer.isUpgrading)
        {
            return false;
        }
        if (woodContainer.CurrentLevel < woodContainer.maxLevel)
        {
            EventSystem.current.SetSelectedGameObject(m_Button.gameObject);
            return true;
        }
        else
        {
            return false;
        }
    }
}
