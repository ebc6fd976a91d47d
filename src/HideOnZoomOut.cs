/*
 * Fades a sprite in when the camera zooms in and out when it zooms out, the inverse of HideOnZoom.
 * Parts flagged as powerplant stay hidden until the battery container is unlocked. Start sets the
 * initial alpha without a fade, and each zoom event stops any running fade and starts a new one
 * from the current alpha.
 */
using UnityEngine;
using System.Collections;

public class HideOnZoomOut : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private Color colorZoom;
    private float targetZoomAlfa;
    [SerializeField]
    private bool isPowerplantPart = false;

    void Awake()
    {
        colorZoom = Color.white;
        spriteRenderer = GetComponent<SpriteRenderer>();
        ApplicationEvents.OnZoomIn += ShowSprite;
        ApplicationEvents.OnZoomOut += HideSprite;
    }

    private void Start()
    {
        // The starting alpha matches the current zoom without a fade, since sprites created later
        // miss the earlier events; a powerplant part also stays hidden while the battery is locked.
        if (GameCamera.Instance.IsZoomIn && (!isPowerplantPart || GameManager.BatteryContainer.IsUnlocked))
        {
            colorZoom.a = 1;
        }
        else
        {
            colorZoom.a = 0;
        }
        spriteRenderer.color = colorZoom;      
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnZoomIn -= ShowSprite;
        ApplicationEvents.OnZoomOut -= HideSprite;
    }

    private void ShowSprite()
    {
        StopAllCoroutines();
        // StopAllCoroutines has already run, so when a locked powerplant part returns here an
        // ongoing fade-out stops at whatever alpha it had reached.
        if (isPowerplantPart && !GameManager.BatteryContainer.IsUnlocked)
        {
            return;
        }
        targetZoomAlfa = 1;
        StartCoroutine("ShowRoutine");
    }

    private void HideSprite()
    {
        StopAllCoroutines();
        targetZoomAlfa = 0;
        StartCoroutine("ShowRoutine");
    }

    /// <summary>
    /// Same timing as HideOnZoom: LerpDuration / ZoomFadeSpeed seconds, then a snap to the exact
    /// target.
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
