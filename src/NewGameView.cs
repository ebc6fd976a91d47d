/*
 * Difficulty-selection panel. It is centred on its anchor, shown only for MenuNewGameView and
 * hidden for any other view. It listens to view changes from Awake until OnDestroy, so it can be
 * shown again while inactive. Selection is cleared when it opens and when it closes, so
 * MenuControls can give focus again on the next input.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class NewGameView : MonoBehaviour
{
    [SerializeField]
    private GameObject firstFocus;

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
        // The check is needed because there may be no active event system, for example while the
        // scene is being torn down.
        if(EventSystem.current != null)
        {
            GameObject currentButton = EventSystem.current.currentSelectedGameObject;
            if(currentButton != null)
            {
                // Transform.Find searches only direct children by name, and comparing the result
                // with the selected object confirms it really is this panel's child. Deeper
                // descendants are not matched.
                if(transform.Find(currentButton.name) == currentButton.transform)
                {
                    EventSystem.current.SetSelectedGameObject(null);
                }
            }
        }
    }

    private void ChangeVisibility(ViewList.ViewType view)
    {
        if(view == ViewList.ViewType.MenuNewGameView)
        {
            gameObject.SetActive(true);
            // With no selection, MenuControls.FocusInput selects the panel's first button on the
            // next input.
            EventSystem.current.SetSelectedGameObject(null);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
