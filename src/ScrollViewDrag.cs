/*
 * Snaps a horizontal ScrollRect menu fully open or fully closed when a drag ends. The choice is
 * judged by release velocity, or otherwise by the position last passed to OnViewDrag. Opening and
 * closing move the normalized position one step per frame in coroutines, and a new pointer press
 * stops them. Each snap also sets MenuManager's show flag and swaps its open button and mask.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

public class ScrollViewDrag : MonoBehaviour, IEndDragHandler, IPointerDownHandler
{
    [SerializeField]
    private ScrollRect scrollRect;

    private Vector2 scrollValue;

    private float m_dockSpeed = 0.075f;
    /// <summary>
    /// Steps grow by half when the PowerSaving index is not 0: 0.1125 instead of 0.075.
    /// </summary>
    private float DockSpeed { get { return PowerSaving.GetResolutionIndex() == 0 ? m_dockSpeed : m_dockSpeed * 1.5f; } }

    private float velocityLimit = 55f;

    private void Start()
    {
        // Starts closed; with scrollValue still zero, the closing loop ends at once without moving
        // the view.
        HideView();
    }

    public void OnViewDrag(Vector2 val)
    {
        scrollValue = val;
    }

    public void OnEndDrag(PointerEventData data)
    {
        DockScrollView();
    }

    private void DockScrollView()
    {
        Vector2 speed = scrollRect.velocity;
        // Fast flings win over position: a velocity.x of -80 opens and 80 closes. Between -55 and
        // 55 the position decides, closing below 0.5 and opening from 0.5 up.
        if (speed.x < -velocityLimit)
        {
            ShowView();
        }
        else if (scrollRect.velocity.x > velocityLimit)
        {
            HideView();
        }
        else
        {
            if (scrollValue.x < 0.5f)
            {
                HideView();
            }
            else
            {
                ShowView();
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Stops any docking so the animation does not fight a new drag.
        StopAllCoroutines();
    }

    public void ShowView()
    {
        MenuManager.Instance.show = true;
        MenuManager.Instance.openButtonMask.SetActive(true);
        MenuManager.Instance.openButton.SetActive(false);

        // Started by name so StopAllCoroutines can stop it; a hide still docking is stopped first.
        StopCoroutine("DockViewRightRoutine");
        StartCoroutine("DockViewLeftRoutine");
    }

    public void HideView()
    {
        MenuManager.Instance.show = false;
        MenuManager.Instance.openButtonMask.SetActive(false);
        MenuManager.Instance.openButton.SetActive(true);

        StopCoroutine("DockViewLeftRoutine");
        StartCoroutine("DockViewRightRoutine");
    }

    private IEnumerator DockViewRightRoutine()
    {
        // Speed is read once, so a change of the power-saving index takes effect on the next dock.
        float speed = DockSpeed;
        while (scrollValue.x > 0f)
        {
            // At 0.075 per frame, closing from 1 takes 14 frames and ends at -0.05; at 0.1125 it
            // takes 9 frames and ends at -0.0125.
            scrollValue.x -= speed;
            scrollRect.horizontalNormalizedPosition = scrollValue.x;
            yield return new WaitForEndOfFrame();
        }
    }

    private IEnumerator DockViewLeftRoutine()
    {
        float speed = DockSpeed;
        while (scrollValue.x < 1f)
        {
            // Opening mirrors closing: from 0 at 0.075 per frame it takes 14 frames and ends at
            // 1.05.
            scrollValue.x += speed;
            scrollRect.horizontalNormalizedPosition = scrollValue.x;
            yield return new WaitForEndOfFrame();
        }
    }

}
