/*
 * Zoom toggle button whose sprite follows the camera's zoom events and which shifts itself right
 * on screens with a left safe-area inset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ZoomButton : MonoBehaviour {

    [SerializeField]
    private Image buttonImage;
    [SerializeField]
    private Sprite inSprite;
    [SerializeField]
    private Sprite outSprite;

    private RectTransform m_Rect;
    private RectTransform Rect {
        get {
            if (m_Rect == null) {
                m_Rect = GetComponent<RectTransform>();
            }
            return m_Rect;
        }
    }

    private void Awake() {
        Debug.Log("show mobile menu btn");
        ApplicationEvents.OnZoomIn += ZoomIn;
        ApplicationEvents.OnZoomOut += ZoomOut;
    }

    private void Start() {
        // Insets of 5 pixels or less are ignored. Example: safeArea.x = 88 moves anchored x to 44
        // and keeps y.
        if(Screen.safeArea.x > 5) {
            SetDistance();
        }
    }

    private void SetDistance() {
        Rect.anchoredPosition = new Vector2(Screen.safeArea.x / 2, Rect.anchoredPosition.y);
    }

    private void OnDestroy() {
        ApplicationEvents.OnZoomIn -= ZoomIn;
        ApplicationEvents.OnZoomOut -= ZoomOut;
        StopAllCoroutines();
    }

    private void ZoomIn() {
        // While zoomed in the button shows the zoom-out sprite, and the reverse when zoomed out.
        buttonImage.sprite = outSprite;
    }

    private void ZoomOut() {
        buttonImage.sprite = inSprite;
    }

    /// <summary>
    /// Only asks the camera to change zoom; the sprite changes through the OnZoomIn/OnZoomOut
    /// handlers.
    /// </summary>
    public void ChangeZoom() {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        if (GameCamera.Instance.IsZoomIn) {
            GameCamera.Instance.ZoomOut();
        }
        else {
            GameCamera.Instance.ZoomIn();
        }
    }
}
