/*
 * Hides a powerplant sprite on zoom in and shows it on zoom out, but only once the battery
 * container is unlocked; while it is locked the sprite stays visible when zoomed in. Start sets
 * the alpha directly from the current zoom state and the unlock state.
 */
using UnityEngine;
using System.Collections;

public class HideOnZoomPowerplant : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private Color colorZoom;
    private float targetZoomAlfa;

    void Awake()
    {
        colorZoom = Color.white;
        spriteRenderer = GetComponent<SpriteRenderer>();
        ApplicationEvents.OnZoomIn += HideSprite;
        ApplicationEvents.OnZoomOut += ShowSprite;
    }

    private void Start()
    {
        if (GameCamera.Instance.IsZoomIn && GameManager.BatteryContainer.IsUnlocked)
        {
            colorZoom.a = 0;
        }
        else
        {
            colorZoom.a = 1;
        }

        spriteRenderer.color = colorZoom;
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnZoomIn -= HideSprite;
        ApplicationEvents.OnZoomOut -= ShowSprite;
    }

    private void ShowSprite()
    {
        StopAllCoroutines();
        targetZoomAlfa = 1;
        StartCoroutine("ShowRoutine");
    }

    private void HideSprite()
    {
        StopAllCoroutines();
        // The fade is stopped before this check, so a zoom-in while locked halts a running fade-in
        // where it is.
        if (!GameManager.BatteryContainer.IsUnlocked)
        {
            return;
        }
        targetZoomAlfa = 0;
        StartCoroutine("ShowRoutine");
    }

    /// <summary>
    /// Fades from the current alpha to the target over LerpDuration / ZoomFadeSpeed seconds, then
    /// sets it exactly.
    /// </summary>
    IEnumerator ShowRoutine()
    {
        float time = TimeSettings.LerpDuration;
        float timer = 0.0f;
        float start = spriteRenderer.color.a;
        while (timer <= time)
        {
            colorZoom.a = Mathf.Lerp(start, targetZoomAlfa, timer / time);
            timer += TimeSettings.ZoomFadeSpeed * Time.deltaTime;
            spriteRenderer.color = colorZoom;
            yield return new WaitForEndOfFrame();
        }
        colorZoom.a = targetZoomAlfa;
        spriteRenderer.color = colorZoom;
    }
}
