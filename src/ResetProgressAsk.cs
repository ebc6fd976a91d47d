/*
 * Confirmation popup for a progress reset. ShowView records the title and ResetType. The Yes
 * button deletes the matching save, resets the tutorial and has ResetProgress refresh its buttons
 * before hiding, while No only hides.
 */
using UnityEngine;
using TMPro;

public class ResetProgressAsk : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI titleMesh;

    [SerializeField]
    private ResetProgress resetScript;

    private ResetProgress.ResetType currentType;

    private RectTransform m_Rect;

    private RectTransform Rect
    {
        get
        {
            if (m_Rect == null)
            {
                m_Rect = GetComponent<RectTransform>();
            }
            return m_Rect;
        }
    }

    private void Awake()
    {
        // Centers the popup in its parent.
        Rect.anchoredPosition = Vector2.zero;
    }

    private void Start()
    {
        // Hides the popup on its first active frame; Awake and Start run only once the object has
        // been active.
        gameObject.SetActive(false);
    }

    public void ShowView(string title, ResetProgress.ResetType type)
    {
        titleMesh.text = title;
        currentType = type;
        gameObject.SetActive(true);
    }

    public void OnYesButton()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);

        if (currentType == ResetProgress.ResetType.Story)
        {
            SaveManager.Instance.DeleteStorySave();
        }
        else if (currentType == ResetProgress.ResetType.Survival)
        {
            SaveManager.Instance.DeleteSurvivalSave();
        }

        // Runs for either type, so resetting Survival also resets the tutorial.
        TutorialManager.ResetTutorial();

        resetScript.SetButtonInteractable();
        gameObject.SetActive(false);
    }

    public void OnNoButton()
    {
        gameObject.SetActive(false);
    }
}
