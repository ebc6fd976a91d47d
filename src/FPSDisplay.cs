/*
 * Draws a frame-time and FPS readout near the top-right corner on a blue background, using a
 * smoothed frame time updated each frame.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
    float deltaTime;
    Rect rect;
    GUIStyle style;
    Texture2D tex;

    void Start()
    {
        int width = Screen.width;
        int heigth = Screen.height;

        tex = new Texture2D(2, 2);
        Color[] pix = tex.GetPixels();
        for (int i = 0; i < pix.Length; i++)
        {
            pix[i] = Color.blue;
        }
        tex.SetPixels(pix);
        tex.Apply();
        style = new GUIStyle();
        style.normal.background = tex;

        // At 1920x1080 the label starts at x = 1920 - 192 = 1728 and is 2160 / 100 = 21 pixels
        // tall, because of integer division.
        rect = new Rect(width - (int)(width * 0.10f), 0, width, heigth * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = heigth * 2 / 100;
        style.normal.textColor = Color.red;
    }

    void Update()
    {
        // Moves the average 10% toward the latest frame time. For example, an average of 0.020 s
        // and a frame of 0.030 s give 0.021 s, which is shown as 21.0 ms and 48 fps.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}
