using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the screen size and safe area every frame, for checking layouts on devices.
/// </summary>
public class debugScript : MonoBehaviour
{
    public Text debugText;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        debugText.text = "Screen "+ Screen.width+"x"+Screen.height+ " Safe "+ Screen.safeArea;
    }
}
