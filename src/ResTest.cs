/*
 * Writes to the Text on the same object: the current resolution index, the count of
 * Screen.resolutions, and each entry of AppConfig's resolution list on its own line. While R is
 * held, the text is rebuilt every frame from the index and the list only.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResTest : MonoBehaviour
{
    private Text debug;

    private void Start()
    {
        // Requires a Text component on this GameObject.
        debug = GetComponent<Text>();

        debug.text = "Current res index " + AppConfig.Instance.GetCurrentResolutionIndex() + "\n" +
            "Screen res length " + Screen.resolutions.Length + "\n" +
            "resolution list count: " + AppConfig.Instance.ResolutionList.Count + "\n";

        foreach (Resolution res in AppConfig.Instance.ResolutionList)
        {
            debug.text += "res " + res.width + "x" + res.height + "\n";
        }
    }

    private void Update()
    {
        if (Input.GetKey(KeyCode.R))
        {
            debug.text = string.Empty;

            debug.text = "Current res index " + AppConfig.Instance.GetCurrentResolutionIndex() + "\n" +
            "resolution list count: " + AppConfig.Instance.ResolutionList.Count + "\n";

            foreach (Resolution res in AppConfig.Instance.ResolutionList)
            {
                debug.text += "res " + res.width + "x" + res.height + "\n";
            }
        }
    }

}
