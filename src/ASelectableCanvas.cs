using UnityEngine;

/// <summary>
/// Base of the buildings' world-space pop-ups. The pop-up stays open while the pointer is over
/// the building's trigger (container), the pop-up itself (canvas) or its action button.
/// </summary>
public abstract class ASelectableCanvas : MonoBehaviour, ISelectableCanvas
{
    /// <summary>
    /// The parent SpriteSelector's transform; its z is pulled forward while the pop-up is open.
    /// </summary>
    protected Transform mouseTrigger;

    protected bool mouseOnCanvas;
    protected bool mouseOnContainer;
    protected bool mouseOnActionButton;

    public abstract bool IsBroken { get; }

    public void ElementEnterCanvas(bool enter)
    {
        mouseOnCanvas = enter;
    }

    /// <summary>
    /// Nothing to focus by default.
    /// </summary>
    public virtual bool SetFocus()
    {
        return false;
    }

    public void HideCanvas()
    {
        ApplicationEvents.OnHintHover.Invoke(false, GetInstanceID());
        mouseTrigger.localPosition = new Vector3(mouseTrigger.localPosition.x, mouseTrigger.localPosition.y, 0f);
        mouseOnContainer = false;
        mouseOnCanvas = false;
        mouseOnActionButton = false;
        StopAllCoroutines();
        gameObject.SetActive(false);
    }
}
