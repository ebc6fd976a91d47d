/*
 * Shows a world-space popup for the wood furnace, whose only action is repairing it with
 * electricity. Pointer hover or click opens it while the camera is zoomed in, and Update closes it
 * when the pointer is off the sprite, the popup and the button. While it is open, Update shows the
 * remaining burning time and, only when the furnace is broken, the repair button and its progress.
 * Hovering the button shows the repair cost, colored by whether electricity covers it, and
 * pressing it starts the repair.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Animator))]
public class FurnaceWorldSpaceCanvas : ASelectableCanvas, ISelectableSprite, ISelectableActionButton, ISelectableCanvas
{
    #region variables
    [SerializeField] private string hintLanguageKey;
    [SerializeField] private GameObject buttonSection;
    [SerializeField] private Image actionImage;
    [SerializeField] [Space(10)] private Sprite repairSprite;
    [SerializeField] private Sprite actionCostOk;
    [SerializeField] private Sprite actionCostLow;
    [SerializeField] [Space(10)] private Image actionProgress;
    [SerializeField] private Image currentResourcsProgress;
    [SerializeField] private Image maxCapacityProgress;
    [SerializeField] [Space(10)] private TextMeshProUGUI actionCostMesh;
    [SerializeField] private TextMeshProUGUI resourcesCountMesh;

    private Canvas canvas;

    private WoodResourcesContainer woodContainer;
    private ElectroResourcesContainer electroContainer;

    #endregion
    #region properties
    /// <summary>
    /// Always false here; this class reads the furnace's broken state from woodContainer directly
    /// instead.
    /// </summary>
    public override bool IsBroken => false;
    #endregion

    #region Unity's methods
    private void Awake()
    {
        GetComponent<Canvas>().worldCamera = Camera.main;
        mouseTrigger = GetComponentInParent<SpriteSelector>().gameObject.transform;
        woodContainer = GameManager.WoodContainer;
        electroContainer = GameManager.ElectroContainer;
        // These are subscribed in Awake and removed in OnDestroy, so they keep working while the
        // popup is inactive.
        ApplicationEvents.OnWorldSpaceCanvasUpdate += RefreshButton;
        ApplicationEvents.OnZoomOut += HideCanvas;
    }
    void Start()
    {
        // No other method in this class writes this bar, so it stays empty.
        maxCapacityProgress.fillAmount = 0f;
        buttonSection.SetActive(false);
    }

    void OnDestroy()
    {
        ApplicationEvents.OnZoomOut -= HideCanvas;
        ApplicationEvents.OnWorldSpaceCanvasUpdate -= RefreshButton;
    }

    void Update()
    {
        // Returns right after hiding, so no further updates run on the closing frame.
        if (!mouseOnCanvas && !mouseOnContainer && !mouseOnActionButton)
        {
            HideCanvas();
            return;
        }

        // The button section is shown only while the furnace is broken.
        if (!woodContainer.IsBroken)
        {
            buttonSection.SetActive(false);
        }
        else if (woodContainer.IsBroken)
        {
            buttonSection.SetActive(true);
        }

        // A furnace has no upgrade, so only repair progress reaches the bar.
        if (woodContainer.isRepairing)
        {
            actionProgress.fillAmount = woodContainer.repairProgress;
        }
        else
        {
            actionProgress.fillAmount = 0f;
        }
        // Burning time is shown with the hour format instead of the count/capacity format the
        // other popups use.
        resourcesCountMesh.text = string.Format(GameUiView.RESOURCES_HOUR_FORMAT, woodContainer.BurningTime);

        currentResourcsProgress.fillAmount = woodContainer.GetBurningTimeProgress();
    }
    #endregion

    #region Class methods


    /// <summary>
    /// This only turns the section on when broken; hiding it otherwise is left to Update.
    /// </summary>
    private void ShowButtonType()
    {
        if (woodContainer.IsBroken)
        {
            actionImage.sprite = repairSprite;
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
    private void EnterContainer(bool enter)
    {
        if (GameCamera.Instance.IsZoomIn)
        {
            mouseOnContainer = enter;
            if (enter)
            {
                // Only z is changed, so the trigger keeps its x and y; HideCanvas later resets it
                // to zero.
                mouseTrigger.localPosition = new Vector3(mouseTrigger.localPosition.x, mouseTrigger.localPosition.y, -0.1f);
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
        mouseOnActionButton = enter;
        ShowActionCost(enter);
    }

    /// <summary>
    /// The cost is repairElectroCost indexed by CurrentLevel. For example, a cost of 25 with 30
    /// electricity gives the OK sprite with white text, and with 10 electricity the low sprite with
    /// red text. Passing false restores the repair icon and hides the cost.
    /// </summary>
    private void ShowActionCost(bool show)
    {
        if (show)
        {
            if (woodContainer.IsBroken)
            {
                HintPanel.Instance.SetRepairHintText();
                if (electroContainer.ResourcesCount >= woodContainer.repairElectroCost[woodContainer.CurrentLevel])
                {
                    actionImage.sprite = actionCostOk;
                    actionCostMesh.color = ColorSettings.ColorWhite;
                }
                else
                {
                    actionImage.sprite = actionCostLow;
                    actionCostMesh.color = ColorSettings.ColorRed;
                }
                actionCostMesh.text = woodContainer.repairElectroCost[woodContainer.CurrentLevel].ToString();
            }
            actionCostMesh.enabled = true;
        }
        else
        {
            HintPanel.Instance.SetOldHintText();
            actionImage.sprite = repairSprite;
            actionCostMesh.enabled = false;
        }
    }

    /// <summary>
    /// A press during a repair is refused, as is a press on an intact furnace or one with too
    /// little electricity.
    /// </summary>
    public void HandleButtonPress()
    {
        if (woodContainer.isRepairing)
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_buttonWrong);
            return;
        }

        if (woodContainer.IsBroken && electroContainer.ResourcesCount >= woodContainer.repairElectroCost[woodContainer.CurrentLevel])
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
            woodContainer.Repair();
        }
        else
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_buttonWrong);
        }
    }

    /// <summary>
    /// Sets the canvas hover flag directly; Update reads it when deciding whether to close.
    /// </summary>
    public void MouseEnterCanvas(bool enter)
    {
        mouseOnCanvas = enter;
    }

    private void RefreshButton()
    {
        ShowActionCost(false);
        ShowButtonType();
        // Unlike the other popups, the reveal is started whenever the popup is active, whether the
        // furnace is broken or not.
        if (gameObject.activeSelf)
        {
            StartCoroutine("ShowCostRoutine");
        }
    }

    /// <summary>
    /// After one second of scaled time this shows the cost, whether or not the pointer is on the
    /// button.
    /// </summary>
    private IEnumerator ShowCostRoutine()
    {
        yield return new WaitForSeconds(1f);
        ShowActionCost(true);
    }


    private void NotifyNoEnergy(bool notWorking)
    {
    }

    /// <summary>
    /// Focus handling is left entirely to the base class.
    /// </summary>
    public override bool SetFocus()
    {
        return base.SetFocus();
    }
    #endregion

}
