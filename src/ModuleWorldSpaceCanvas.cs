/*
 * Shows a world-space repair popup over a module while it is broken and the pointer is on the
 * module sprite, on the canvas, or on its action button. Entering or clicking the sprite while the
 * camera is zoomed in activates the canvas, lifts the parent trigger's z and sets the hint text.
 * RefreshButton then shows the repair sprite and, after one second, the electro repair cost.
 * Update hides everything once all three pointer flags are false or the module stops being broken,
 * and it mirrors repair progress into a fill bar. HideCanvas also runs on zoom out.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class ModuleWorldSpaceCanvas : ASelectableCanvas, ISelectableSprite, ISelectableActionButton, ISelectableCanvas
{
    [SerializeField]
    private string hintLanguageKey;

    [SerializeField]
    private GameObject buttonSection;

    [SerializeField]
    private Image actionImage;
    [SerializeField, Space(10)]
    private Sprite repairSprite;
    [SerializeField]
    private Sprite actionCostOk;
    [SerializeField]
    private Sprite actionCostLow;

    public override bool IsBroken { get { return module.IsBroken; } }

    [SerializeField, Space(10)]
    private Image actionProgress;
    [SerializeField]
    private Image currentResourcsProgress;
    [SerializeField]
    private Image maxCapacityProgress;

    [SerializeField, Space(10)]
    private TextMeshProUGUI actionCostMesh;
    [SerializeField]
    private TextMeshProUGUI resourcesCountMesh;

    [SerializeField, Space]
    private Selectable firstToSelect;

    private Canvas canvas;

    [SerializeField]
    private Module module;

    private ElectroResourcesContainer electroContainer;

    private void Awake()
    {
        electroContainer = GameManager.ElectroContainer;
        // Transform of the parent SpriteSelector; its local z is set to -0.1 while hovered and
        // back to 0 in HideCanvas.
        mouseTrigger = GetComponentInParent<SpriteSelector>().gameObject.transform;
        GetComponent<Canvas>().worldCamera = Camera.main;
        // These subscriptions last until OnDestroy, so RefreshButton can fire while this object is
        // inactive, which is why it checks activeSelf before starting a coroutine.
        ApplicationEvents.OnWorldSpaceCanvasUpdate += RefreshButton;
        ApplicationEvents.OnZoomOut += HideCanvas;
    }

    private void Start()
    {
        // Resource bars and the count text start cleared, and the button section stays hidden
        // until a broken module is hovered.
        maxCapacityProgress.fillAmount = 0f;
        currentResourcsProgress.fillAmount = 1f;
        resourcesCountMesh.text = string.Empty;
        buttonSection.SetActive(false);
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnZoomOut -= HideCanvas;
        ApplicationEvents.OnWorldSpaceCanvasUpdate -= RefreshButton;
    }

    private void Update()
    {
        // && binds tighter than ||, so this hides when none of the three pointer flags is set, or
        // when the module is not broken, whatever the flags say.
        if (!mouseOnCanvas && !mouseOnContainer && !mouseOnActionButton || !module.IsBroken)
        {
            HideCanvas();
            return;
        }

        if (module.IsBroken)
        {
            buttonSection.SetActive(true);
        }

        if (module.isRepairing)
        {
            // Image.fillAmount clamps to 0..1, so repairProgress is expected in that range.
            actionProgress.fillAmount = module.repairProgress;
        }
        else
        {
            actionProgress.fillAmount = 0f;
        }
    }

    private void ShowButtonType()
    {
        if (module.IsBroken)
        {
            //repair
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
        // When zoomed out, entering and leaving are both ignored and the container flag keeps its
        // value.
        if (GameCamera.Instance.IsZoomIn)
        {
            mouseOnContainer = enter;
            if (enter == true)
            {
                mouseTrigger.localPosition = new Vector3(mouseTrigger.localPosition.x, mouseTrigger.localPosition.y, -0.1f);
                HintPanel.Instance.SetNewHintText(hintLanguageKey);
                // The instance id pairs this true with the false sent from HideCanvas, so hint
                // listeners can tell which canvas is hovering.
                ApplicationEvents.OnHintHover.Invoke(true, this.GetInstanceID());
                gameObject.SetActive(true);
                AudioManager.Instance.PlayOnce(AudioManager.Instance.game_popupOn);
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
    /// When the module is not broken, showing only re-enables the cost text without updating its
    /// value or colour.
    /// </summary>
    private void ShowActionCost(bool show)
    {
        if (show)
        {
            if (module.IsBroken)
            {
                HintPanel.Instance.SetRepairHintText();
                // Example: 10 electro against a cost of 10 gives the OK sprite and white text; 9
                // gives the low sprite and red text.
                if (electroContainer.ResourcesCount >= module.repairElectroCost)
                {
                    actionImage.sprite = actionCostOk;
                    actionCostMesh.color = ColorSettings.ColorWhite;
                }
                else
                {
                    actionImage.sprite = actionCostLow;
                    actionCostMesh.color = ColorSettings.ColorRed;
                }
                actionCostMesh.text = module.repairElectroCost.ToString();
            }

            actionCostMesh.enabled = true;
        }
        else
        {
            HintPanel.Instance.SetOldHintText();
            if (module.IsBroken)
            {
                actionImage.sprite = repairSprite;
            }
            actionCostMesh.enabled = false;
        }
    }

    public void HandleButtonPress()
    {
        // A repair already in progress is rejected first, even when there is enough electro for
        // another.
        if (module.isRepairing)
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_buttonWrong);
        }
        else if (module.IsBroken && electroContainer.ResourcesCount >= module.repairElectroCost)
        {
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
            module.Repair();
        }
        else
        {
            Debug.Log("lack of parts");
            AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_buttonWrong);
        }
    }

    public void HideCanvas()
    {
        ApplicationEvents.OnHintHover.Invoke(false, this.GetInstanceID());
        mouseTrigger.localPosition = new Vector3(mouseTrigger.localPosition.x, mouseTrigger.localPosition.y, 0f);
        mouseOnContainer = false;
        mouseOnCanvas = false;
        mouseOnActionButton = false;
        // Cancels a pending ShowCostRoutine so the cost does not reappear after hiding.
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    private void RefreshButton()
    {
        // Resets to the repair sprite and hides the cost, then after one second the routine shows
        // the cost again.
        ShowActionCost(false);
        ShowButtonType();
        if (gameObject.activeSelf)
        {
            StartCoroutine("ShowCostRoutine");
        }
    }

    private IEnumerator ShowCostRoutine()
    {
        yield return new WaitForSeconds(1f);
        ShowActionCost(true);
    }

    bool ISelectableCanvas.SetFocus()
    {
        // Focus moves to firstToSelect only for a broken module; false tells the caller nothing
        // was selected.
        if (module.IsBroken)
        {
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(firstToSelect.gameObject);
            return true;
        }
        return false;
    }
}
