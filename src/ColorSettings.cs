/*
 * Serves three inspector-set colors and a hex converter through static properties backed by one
 * ScriptableObject asset. The first color read loads the asset from Resources and caches it in a
 * static field, and later reads reuse it.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Settings/Color Settings", fileName = "ColorSettings")]
public class ColorSettings : ScriptableObject
{
    private static ColorSettings s_Instance;

    [SerializeField]
    private Color m_colorRed;
    [SerializeField]
    private Color m_colorWhite;
    [SerializeField]
    private Color m_colorGrey;

    public static ColorSettings Instance
    {
        get
        {
            // Resources.Load returns null when no asset exists at that path, so the check retries
            // the load on the next access.
            if (s_Instance == null)
            {
                s_Instance = Resources.Load<ColorSettings>("Settings/ColorSettings");
            }
            return s_Instance;
        }
    }

    public static Color ColorRed
    {
        get { return Instance.m_colorRed; }
    }

    public static Color ColorWhite
    {
        get { return Instance.m_colorWhite; }
    }

    public static Color ColorGrey
    {
        get { return Instance.m_colorGrey; }
    }

    public static string GetColorHex(Color col)
    {
        // Unity writes six hex digits with no '#' and no alpha, so pure red gives "FF0000".
        return ColorUtility.ToHtmlStringRGB(col);
    }
}
