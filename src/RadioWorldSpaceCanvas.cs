/*
 * Shows a world-space popup for an object while the camera is zoomed in and the pointer is over
 * the object or the popup, and hides it otherwise. The pointer callbacks set two hover flags,
 * Update checks them every frame, and a zoom-out event hides the popup directly. The popup offers
 * no repair or upgrade action.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RadioWorldSpaceCanvas : ASelectableCanvas, ISelectableSprite, ISelectableCanvas
{
    [SerializeField]
    private GameObject buttonSection;

    [Space(10f)]
    [SerializeField]
    private Image actionProgress;

    [SerializeField]
    private Image currentResourcsProgress;

    [SerializeField]
    private Image maxCapacityProgress;

    [Space(10f)]
    [SerializeField]
    private TextMeshProUGUI actionCostMesh;

    [SerializeField]
    private TextMeshProUGUI resourcesCountMesh;

    private Canvas canvas;

    /// <summary>
    /// Reported as never broken, whatever the object's state.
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
        // The hover trigger is the transform of the nearest parent carrying a SpriteSelector;
        // EnterContainer moves it forward in z.
        mouseTrigger = GetComponentInParent<SpriteSelector>().gameObject.transform;
        // Uses the main camera as the event camera of this world-space canvas.
        GetComponent<Canvas>().worldCamera = Camera.main;
        ApplicationEvents.OnZoomOut += HideCanvas;
    }

    private void Start()
    {
        // Sets an empty capacity bar, a full resource bar, no count text and hidden buttons, since
        // this popup never updates them afterwards.
        maxCapacityProgress.fillAmount = 0;
        currentResourcsProgress.fillAmount = 1;
        resourcesCountMesh.text = string.Empty;
        buttonSection.SetActive(false);
    }

    private void OnDestroy()
    {
        // Removes the handler added in Awake so the static event stops calling into a destroyed
        // object.
        ApplicationEvents.OnZoomOut -= HideCanvas;
    }

    private void Update()
    {
        // Both flags must be false to hide, so moving the pointer from the object onto the popup
        // keeps it open.
        if (!mouseOnCanvas && !mouseOnContainer)
        {
            HideCanvas();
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
        // Hover and click are ignored unless zoomed in, so a leave while zoomed out leaves the
        // flag as it was.
        if (GameCamera.Instance.IsZoomIn)
        {
            mouseOnContainer = enter;
            if (enter)
            {
                // Resets x and y to zero as well as pulling the trigger to z -0.1.
                mouseTrigger.localPosition = new Vector3(0, 0, -.1f);
                gameObject.SetActive(true);
                AudioManager.Instance.PlayOnce(AudioManager.Instance.game_popupOn);
            }
        }
    }

    void ISelectableCanvas.ElementEnterCanvas(bool enter)
    {
        mouseOnCanvas = enter;
    }
}
