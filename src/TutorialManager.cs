using UnityEngine;

/// <summary>
/// The tutorial pages, named after the Tutorial terms; which of them were shown is kept in
/// PlayerPrefs, one key per step.
/// </summary>
public static class TutorialManager
{
    public enum Step
    {
        Navigation,
        Resources,
        Character,
        ColdOutside,
        BadCondition,
        PowerplantBroken,
        ObjectBroken,
        Upgrade,
        ColdInside
    }

    private const string STEP_KEY_FORMAT = "Tutorial_{0}";

    /// <summary>
    /// Forgets every shown step, so the tutorial shows again from the start.
    /// </summary>
    public static void ResetTutorial()
    {
        foreach (Step step in System.Enum.GetValues(typeof(Step)))
        {
            PlayerPrefs.DeleteKey(string.Format(STEP_KEY_FORMAT, step));
        }
        PlayerPrefs.Save();
    }
}
