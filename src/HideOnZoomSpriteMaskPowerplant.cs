/*
 * Powerplant version of HideOnZoomSpriteMask: the mask is enabled on zoom in only when the battery
 * container is unlocked, and zooming out always disables it.
 */
using UnityEngine;

public class HideOnZoomSpriteMaskPowerplant : MonoBehaviour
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
        // A locked battery forces the mask off rather than leaving its previous state.
        if (!GameManager.BatteryContainer.IsUnlocked)
        {
            spriteMask.enabled = false;
            return;
        }
        spriteMask.enabled = true;
    }

    private void HideMask()
    {
        spriteMask.enabled = false;
    }
}
