using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The building's hover and tap trigger. It is the parent of the building's world-space pop-up,
/// so the pointer over the pop-up still counts as over the building.
/// </summary>
public class SpriteSelector : GameplayEntity, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    private ISelectableSprite iSelectable;

    private void Awake()
    {
        // The pop-up is hidden most of the time, so inactive children are searched too.
        iSelectable = GetComponentInChildren<ISelectableSprite>(true);
        if (iSelectable == null) { Debug.Log("cant find child interface in " + gameObject.name); }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        iSelectable.ElementEnterSprite(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        ClearSelected();
        iSelectable.ElementEnterSprite(false);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Select();
    }

    /// <summary>
    /// Selects the building as a tap does: its pop-up opens (while zoomed in).
    /// </summary>
    public void Select()
    {
        MarkSelected();
        iSelectable.ElementClickSprite();
    }

    protected override void Deselect()
    {
        iSelectable.ElementEnterSprite(false);
    }
}
