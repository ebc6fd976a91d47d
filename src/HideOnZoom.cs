/*
 * Fades a sprite out when the camera zooms in and back in when it zooms out, driven by the global
 * zoom events. Each event stops any running fade and starts a new one from the sprite's current
 * alpha, so a reversal mid-fade continues smoothly. The colour is rebuilt from white, so any other
 * tint is replaced.
 */
using UnityEngine;
using System.Collections;

public class HideOnZoom : MonoBehaviour {
	private SpriteRenderer spriteRenderer;
	private Color colorZoom;
	private float targetZoomAlfa;

	void Awake()
	{
		colorZoom = Color.white;
		spriteRenderer = GetComponent<SpriteRenderer> ();
		ApplicationEvents.OnZoomIn += HideSprite;
		ApplicationEvents.OnZoomOut += ShowSprite;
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
		StartCoroutine ("ShowRoutine");
	}

	private void HideSprite()
	{
		StopAllCoroutines ();
		targetZoomAlfa = 0;
		StartCoroutine("ShowRoutine");
	}

	IEnumerator ShowRoutine()
	{
		float time = TimeSettings.LerpDuration;
		float timer = 0.0f;
		float start = spriteRenderer.color.a;
		// Timer advances by ZoomFadeSpeed per second, so the fade lasts LerpDuration /
		// ZoomFadeSpeed seconds.
		while (timer <= time)
		{
			colorZoom.a = Mathf.Lerp(start, targetZoomAlfa, timer / time);
			timer += TimeSettings.ZoomFadeSpeed * Time.deltaTime;
			spriteRenderer.color = colorZoom;
			yield return new WaitForEndOfFrame();
		}
		// The loop can end just short of the target, so the alpha is set exactly here.
		colorZoom.a = targetZoomAlfa;
		spriteRenderer.color = colorZoom;
	}
}
