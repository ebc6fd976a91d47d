/*
 * Menu panel for wiping saved progress. The Story and Survival buttons are enabled only when
 * SaveManager reports a save of that kind, and pressing one opens the ResetProgressAsk popup with
 * a matching title and ResetType. The popup calls SetButtonInteractable again after deleting, so
 * the emptied slot's button turns off. OpenResetProgressView broadcasts the view that
 * ResetProgressView shows itself for.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

public class ResetProgress : MonoBehaviour
{
    public enum ResetType { Story, Survival }

    [SerializeField]
    private Button buttonStory;
    [SerializeField]
    private Button buttonSurvival;
    [SerializeField]
    private ResetProgressAsk resetAskPopup;

    private void Start()
    {
        SetButtonInteractable();
    }

    public void SetButtonInteractable()
    {
        if (SaveManager.Instance.IsSurvivalGameSaved())
        {
            buttonSurvival.interactable = true;
        }
        else
        {
            buttonSurvival.interactable = false;
        }

        if (SaveManager.Instance.IsStoryGameSaved())
        {
            buttonStory.interactable = true;
        }
        else
        {
            buttonStory.interactable = false;
        }
    }

    public void ResetStory()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        resetAskPopup.ShowView(ScriptLocalization.Menu.menuResetStory, ResetType.Story);
    }

    public void ResetSurvival()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
        resetAskPopup.ShowView(ScriptLocalization.Menu.MenuResetSurvival, ResetType.Survival);
    }

    public void OpenResetProgressView()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);

        ApplicationEvents.OnChangeView(ViewList.ViewType.ResetProgressView);
    }
}
