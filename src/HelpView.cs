/*
 * Shows the help view only while HelpView is the current view. It centres itself on waking and
 * follows every view change until destroyed.
 */
using UnityEngine;

public class HelpView : MonoBehaviour
{
    private RectTransform m_Rect;

    private RectTransform Rect
    {
        get
        {
            if(m_Rect == null)
            {
                m_Rect = GetComponent<RectTransform>();
            }
            return m_Rect;
        }
    }

    private void Awake()
    {
        Rect.anchoredPosition = Vector2.zero;
        // Subscribing here rather than on enable lets the hidden object still hear the change that
        // shows it again.
        ApplicationEvents.OnChangeView += ChangeVisibility;
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnChangeView -= ChangeVisibility;
    }

    private void ChangeVisibility(ViewList.ViewType view)
    {
        if(view == ViewList.ViewType.HelpView)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
