/*
 * Shows this panel only while the current view is MenuRightPanelView and hides it for any other
 * view broadcast through ApplicationEvents. Each time it is shown, it clears the EventSystem
 * selection. When it is disabled, it drops the selection if that selection is one of the panel's
 * direct children.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OptionsView : MonoBehaviour
{
    [SerializeField]
    private GameObject firstFocus;

    private void Awake()
    {
        ApplicationEvents.OnChangeView += ChangeVisibility;
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnChangeView -= ChangeVisibility;
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
        if (EventSystem.current != null)
        {
            GameObject buttonGo = EventSystem.current.currentSelectedGameObject;
            if (buttonGo != null)
            {
                // Find by a plain name searches only direct children; comparing transforms
                // confirms it is the same object and not another one with the same name.
                if (this.transform.Find(buttonGo.name) == buttonGo.transform)
                {
                    EventSystem.current.SetSelectedGameObject(null);
                }
            }
        }
    }

    private void ChangeVisibility(ViewList.ViewType view)
    {
        if (view == ViewList.ViewType.MenuRightPanelView)
        {
            gameObject.SetActive(true);
            EventSystem.current.SetSelectedGameObject(null);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
