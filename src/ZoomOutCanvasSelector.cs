using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>KLIKALNE POLE GRACZA
/// Gdy są one przełączone... na dalszy plan - włącza się z nich Zoom IN z pozycja na aktualny obiekt!
/// </summary>
public class ZoomOutCanvasSelector : MonoBehaviour, IPointerClickHandler
{
    //Parenty parentów :(

    public SpriteSelector objectSpriteSelector;

    void Start()
    {
        // Expects two parent levels and takes the first SpriteSelector found under the
        // grandparent.
        objectSpriteSelector = transform.parent.gameObject.transform.parent.gameObject.GetComponentInChildren<SpriteSelector>();
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("Click " + transform.parent.gameObject.transform.parent.gameObject.name);
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        // Zooms in first, then centres the camera on the object's x and selects it.
        GameCamera.Instance.ZoomIn();
        GameCamera.Instance.MoveToFocus(objectSpriteSelector.transform.position.x);
        objectSpriteSelector.Select();
    }
}
