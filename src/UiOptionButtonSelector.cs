/*
 * Passes pointer hover on a UI element to the nearest ISelectableUI, looked up in Awake on this
 * object, then its children, then its parents. On hover it clears the EventSystem selection before
 * telling the handler the pointer entered.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UiOptionButtonSelector : MonoBehaviour, IPointerEnterHandler
{
    private ISelectableUI iSelectable;

    private void Awake()
    {
        iSelectable = (ISelectableUI)GetComponent(typeof(ISelectableUI));
        if(iSelectable == null)
        {
            iSelectable = (ISelectableUI)GetComponentInChildren(typeof(ISelectableUI));
        }
        if(iSelectable == null)
        {
            iSelectable = (ISelectableUI)GetComponentInParent(typeof(ISelectableUI));
        }
        if(iSelectable == null)
        {
            // Reads the parent's name, so this line expects the object to have a parent transform.
            Debug.Log("cant find parent interface in " + gameObject.transform.parent.name);
        }
    }

    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
    {
        // Clearing the selection first keeps a keyboard or gamepad highlight from staying on
        // another element while the pointer marks this one.
        EventSystem.current.SetSelectedGameObject(null);
        iSelectable.ElementEnterUI(true);
    }
}
