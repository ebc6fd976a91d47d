/*
 * Relays UI selection on this element to the nearest ISelectableActionButton on this object or its
 * parents: selecting calls ElementEnterButton(true), deselecting calls it with false, and pointer
 * enter and exit do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 	Used for regular elements 
/// </summary>
public class ActionButtonSelector : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
{
	ISelectableActionButton iSelectable;

    private void Awake()
    {
        // GetComponentInParent checks this object first and then each ancestor; the result is
        // cached here, before any select event arrives.
        iSelectable = (ISelectableActionButton)GetComponentInParent(typeof(ISelectableActionButton));
        if (iSelectable == null) { Debug.Log("cant find parent interface in " + gameObject.transform.parent.name); }
    }

    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    void ISelectHandler.OnSelect(BaseEventData eventData)
    {
        iSelectable.ElementEnterButton(true);
    }

    void IDeselectHandler.OnDeselect(BaseEventData eventData)
    {
        iSelectable.ElementEnterButton(false);
    }
}
