/*
 * Shows this object only for the options panel and the new-game view, and hides it for every other
 * view raised through OnChangeView. It subscribes in Awake and unsubscribes in OnDestroy, not in
 * OnEnable/OnDisable, so it still gets the event that should show it again while it is inactive.
 */
using UnityEngine;

public class MaskView : MonoBehaviour
{
    private void Awake()
    {
        ApplicationEvents.OnChangeView += ChangeVisibility;
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnChangeView -= ChangeVisibility;
    }

    private void ChangeVisibility(ViewList.ViewType view)
    {
        if (view == ViewList.ViewType.MenuRightPanelView
           || view == ViewList.ViewType.MenuNewGameView)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
