/*
 * Follows the same visibility pattern as OptionsView, but for ViewType.ResetProgressView. It is
 * centered in Awake, shown with the selection cleared when that view is broadcast, and hidden for
 * any other view. On disable it clears the selection when that selection is one of this object's
 * direct children.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ResetProgressView : MonoBehaviour
{
    private RectTransform m_Rect;

    private RectTransform Rect
    {
        get
        {
            if (m_Rect == null)
            {
                m_Rect = GetComponent<RectTransform>();
            }
            return m_Rect;
        }
    }

    private void Awake()
    {
        Rect.anchoredPosition = Vector2.zero;

        // Subscribed in Awake, so once the object has been active, events still reach it while
        // inactive; OnDestroy removes the handler.
        ApplicationEvents.OnChangeView += ChangeVisibility;
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnChangeView -= ChangeVisibility;
    }

    private void OnDisable()
    {
        if (EventSystem.current != null)
        {
            GameObject buttonGo = EventSystem.current.currentSelectedGameObject;
            if (buttonGo != null)
            {
                if (this.transform.Find(buttonGo.name) == buttonGo.transform)
                {
                    EventSystem.current.SetSelectedGameObject(null);
                }
            }
        }
    }

    private void ChangeVisibility(ViewList.ViewType view)
    {
        if (view == ViewList.ViewType.ResetProgressView)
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
