/*
 * Shows a world-space popup for the electricity container and keeps it in step with that
 * container. Hovering or clicking the sprite while the camera is zoomed in opens the popup, and
 * Update closes it once the pointer is off the sprite, the popup and the action button. On each
 * frame Update copies the container's level, upgrade progress and resource count into the popup.
 * Hovering the action button shows the upgrade cost, colored by whether current electricity covers
 * it, and pressing the button starts the upgrade. The global events subscribed in Awake are
 * removed in OnDestroy.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ElectroWorldSpaceCanvas : ASelectableCanvas, ISelectableSprite, ISelectableActionButton, ISelectableCanvas
{
    #region variables
    [SerializeField] private string hintLanguageKey;
    [SerializeField] private GameObject buttonSection;
    [SerializeField] private Image actionImage;
    [SerializeField] [Space(10)] private Sprite upgradeSprite;
    [SerializeField] private Sprite actionCostOk;
    [SerializeField] private Sprite actionCostLow;
    [SerializeField] [Space(10)] private Image actionProgress;
    [SerializeField] private Image currentResourcsProgress;
    [SerializeField] private Image maxCapacityProgress;
    [SerializeField] [Space(10)] private TextMeshProUGUI actionCostMesh;
    [SerializeField] private TextMeshProUGUI resourcesCountMesh;
    [SerializeField] [Space] private Selectable firstToSelect;
    private Canvas canvas;
    private Button m_Button;

    private ElectroResourcesContainer electroContainer;

    #endregion
    #region properties
    public override bool IsBroken => false;
    #endregion

    #region Unity's methods
    private void Awake()
    {
        // A world-space canvas needs an event camera to receive pointer input, so the main camera
        // is assigned here.
        GetComponent<Canvas>().worldCamera = Camera.main;
        // The parent SpriteSelector's transform is the trigger that EnterContainer moves to local
        // z -0.1 and HideCanvas moves back to zero.
        mouseTrigger = GetComponentInParent<SpriteSelector>().gameObject.transform;
        electroContainer = GameManager.ElectroContainer;
        // These are subscribed in Awake, not OnEnable, so they stay attached while HideCanvas
        // keeps the GameObject inactive. OnZoomOut can still close the popup, and
        // OnWorldSpaceCanvasUpdate can still refresh the button.
        ApplicationEvents.OnWorldSpaceCanvasUpdate += RefreshButton;
        ApplicationEvents.OnZoomOut += HideCanvas;
        // The argument true includes inactive children, because Start hides the button section
        // before the button is ever looked up again.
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
        // The three flags are set by the hover handlers, and the popup closes only when none is
        // set. HideCanvas deactivates the GameObject, which stops later Update calls, but the rest
        // of this frame still runs.
        if (!mouseOnCanvas && !mouseOnContainer && !mouseOnActionButton)
            HideCanvas();

        // At max level there is nothing to upgrade, so the button section is hidden; below max it
        // is shown.
        if (electroContainer.CurrentLevel == electroContainer.maxLevel)
        {
            buttonSection.SetActive(false);
        }
        else if (electroContainer.CurrentLevel < electroContainer.maxLevel)
        {
            buttonSection.SetActive(true);
        }

        if (electroContainer.isUpgrading)
        {
            // Image.fillAmount is clamped to 0..1, so upgradeProgress maps straight onto the bar.
            actionProgress.fillAmount = electroContainer.upgradeProgress;
        }
        else
        {
            actionProgress.fillAmount = 0f;
        }
        resourcesCountMesh.text = string.Format(GameUiView.RESOURCES_FORMAT, electroContainer.ResourcesCount, electroContainer.MaxCapacityOnCurrentLevel);

        currentResourcsProgress.fillAmount = electroContainer.GetCurrentResourcesProgress();
    }
    #endregion

    #region Class methods
    /// <summary>
    /// This only ever turns the section on, below max level. Hiding it at max level is left to
    /// Update.
    /// </summary>
    private void ShowButtonType()
    {
        if (electroContainer.CurrentLevel < electroContainer.maxLevel)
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
    /// Nothing happens unless the camera is zoomed in, not even clearing the flag. Leaving (enter
    /// false) only clears mouseOnContainer, and Update then decides whether to close.
    /// </summary>
    private void EnterContainer(bool enter)
    {
        if (GameCamera.Instance.IsZoomIn)
        {
            mouseOnContainer = enter;
            if (enter)
            {
                HintPanel.Instance.SetNewHintText(hintLanguageKey);
                ApplicationEvents.OnHintHover(true, GetInstanceID());
                mouseTrigger.localPosition = new Vector3(0f, 0f, -0.1f);
                gameObject.SetActive(true);
                AudioManager.Instance.PlayOnce(AudioManager.Instance.game_popupOn);
                // This must come after SetActive(true), because RefreshButton starts its cost
                // coroutine only when the GameObject is active.
                RefreshButton();
            }
        }
    }
    void ISelectableCanvas.ElementEnterCanvas(bool enter)
    {
        mouseOnCanvas = enter;
    }
    void ISelectableActionButton.ElementEnterButton(bool enter)
    {
        mouseOnActionButton = enter;
        ShowActionCost(enter);
    }

    /// <summary>
    /// The cost is nextUpgradeElectroCost indexed by CurrentLevel. For example, with a cost of 50
    /// at the current level, 60 electricity gives the OK sprite with white text and 40 gives the
    /// low sprite with red text. Passing false restores the plain upgrade icon, hides the cost and
    /// shows the current capacity on the bar again.
    /// </summary>
    private void ShowActionCost(bool show)
    {
        if (show)
        {
            HintPanel.Instance.SetUpgradeHintText();
            maxCapacityProgress.fillAmount = electroContainer.GetNextLevelCapacityProgress();
            if (electroContainer.ResourcesCount >= electroContainer.nextUpgradeElectroCost[electroContainer.CurrentLevel])
            {
                actionImage.sprite = actionCostOk;
                actionCostMesh.color = ColorSettings.ColorWhite;
            }
            else
            {
                actionImage.sprite = actionCostLow;
                actionCostMesh.color = ColorSettings.ColorRed;
            }
            actionCostMesh.text = electroContainer.nextUpgradeElectroCost[electroContainer.CurrentLevel].ToString();
            actionCostMesh.enabled = true;
        }
        else
        {
            HintPanel.Instance.SetOldHintText();
            actionImage.sprite = upgradeSprite;
            actionCostMesh.enabled = false;
            maxCapacityProgress.fillAmount = electroContainer.GetCurrentCapacityProgress();
        }
    }

    /// <summary>
    /// A press during an upgrade is refused so a second upgrade cannot start. Otherwise the same
    /// comparison as ShowActionCost is used, so the icon color predicts whether the press succeeds.
    /// </summary>
    public void HandleButtonPress()
    {
        if (electroContainer.isUpgrading)
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_buttonWrong);
            return;
        }

        if (electroContainer.ResourcesCount >= electroContainer.nextUpgradeElectroCost[electroContainer.CurrentLevel])
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
            electroContainer.Upgrade();
        }
        else
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_buttonWrong);
        }
    }
    /// <summary>
    /// All three hover flags are cleared so the next opening starts from a clean state, and
    /// deactivating the GameObject stops Update until EnterContainer activates it again.
    /// </summary>
    public void HideCanvas()
    {
        ApplicationEvents.OnHintHover(false, GetInstanceID());
        mouseTrigger.localPosition = Vector3.zero;
        mouseOnContainer = false;
        mouseOnCanvas = false;
        mouseOnActionButton = false;
        gameObject.SetActive(false);
    }
    private void RefreshButton()
    {
        // Resets to the plain upgrade icon first; below max level the real cost appears one second
        // later through ShowCostRoutine.
        ShowActionCost(false);
        ShowButtonType();
        // Coroutines cannot start on an inactive GameObject, and at max level there is no cost to
        // show.
        if (gameObject.activeSelf && electroContainer.CurrentLevel < electroContainer.maxLevel)
        {
            // The coroutine is started by name, and each refresh starts another one, so several
            // pending reveals can overlap.
            StartCoroutine("ShowCostRoutine");
        }
    }
    private IEnumerator ShowCostRoutine()
    {
        // WaitForSeconds uses scaled time, so the cost reveal is delayed by pausing or slowing
        // time. It then shows the cost even if the pointer is not on the button.
        yield return new WaitForSeconds(1f);
        ShowActionCost(true);
    }
    private void NotifyNoEnergy(bool notWorking)
    {
    }

    /// <summary>
    /// Returns whether focus was given. It is refused during an upgrade and at max level; otherwise
    /// the action button is selected for gamepad or keyboard navigation.
    /// </summary>
    public override bool SetFocus()
    {
        if (electroContainer.isUpgrading)
        {
            return false;
        }
        if (electroContainer.CurrentLevel < electroContainer.maxLevel)
        {
            EventSystem.current.SetSelectedGameObject(m_Button.gameObject);

            return true;
        }

        return false;
    }
    #endregion
}
