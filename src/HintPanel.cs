using I2.Loc;
using TMPro;
using UnityEngine;

/// <summary>
/// The game screen's hint line: the hovered building's hint, or the upgrade / repair word while
/// its action button is hovered.
/// </summary>
public class HintPanel : MonoBehaviour
{
    private static HintPanel s_Instance;
    public static HintPanel Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<HintPanel>();
            }
            return s_Instance;
        }
    }

    [SerializeField]
    private TextMeshProUGUI hintText;

    private string currentKey;

    public void SetNewHintText(string key)
    {
        currentKey = key;
        SetOldHintText();
    }

    public void SetUpgradeHintText()
    {
        hintText.text = ScriptLocalization.Gui.upgradeObject;
    }

    public void SetRepairHintText()
    {
        hintText.text = ScriptLocalization.Gui.fixObject;
    }

    /// <summary>
    /// Shows the last key's text again; empty while no key was given.
    /// </summary>
    public void SetOldHintText()
    {
        hintText.text = string.IsNullOrEmpty(currentKey) ? string.Empty : ScriptLocalization.Get(currentKey);
    }
}
