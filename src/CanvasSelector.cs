/*
 * Relays UI selection on this element to an ISelectableCanvas on the same object or, failing that,
 * in its children: ElementEnterCanvas(true) runs on select and ElementEnterCanvas(false) on
 * deselect, while pointer enter and exit are empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 	Used for regular elements 
/// </summary>
public class CanvasSelector : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
{
	ISelectableCanvas iSelectable;

    private void Awake()
    {
        iSelectable = (ISelectableCanvas)GetComponent(typeof(ISelectableCanvas));
        
        // GetComponentInChildren also checks this object before descending, so this second lookup
        // only adds the children.
        if (iSelectable == null)
        {
            iSelectable = (ISelectableCanvas)GetComponentInChildren(typeof(ISelectableCanvas));
        }
        
        if( iSelectable == null) { Debug.Log("cant find parent interface in " + gameObject.transform.parent.name); }
    }

    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    void ISelectHandler.OnSelect(BaseEventData eventData)
    {
        iSelectable.ElementEnterCanvas(true);
    }

    void IDeselectHandler.OnDeselect(BaseEventData eventData)
    {
        iSelectable.ElementEnterCanvas(false);
    }
}
