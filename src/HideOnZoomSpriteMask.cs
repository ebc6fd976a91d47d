/*
 * Enables a sprite mask while zoomed in and disables it on zoom out; until the first zoom event it
 * keeps whatever state the scene gave it.
 */
using UnityEngine;

public class HideOnZoomSpriteMask : MonoBehaviour
{
    [SerializeField]
    private SpriteMask spriteMask;
    void Awake()
    {
        ApplicationEvents.OnZoomIn += ShowMask;
        ApplicationEvents.OnZoomOut += HideMask;
    }

    private void OnDestroy()
    {
        ApplicationEvents.OnZoomIn -= ShowMask;
        ApplicationEvents.OnZoomOut -= HideMask;
    }

    private void ShowMask()
    {
        spriteMask.enabled = true;
    }

    private void HideMask()
    {
        Debug.Log("hide fog mask");
        spriteMask.enabled = false;
    }
}
