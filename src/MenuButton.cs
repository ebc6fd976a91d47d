/*
 * A menu entry that gets hover and click callbacks through ISelectableUI. On hover it plays a
 * sound, shows the left indicator and sets an animator state. On click it plays a sound and runs
 * the action chosen by buttonType. Most actions either raise ApplicationEvents.OnChangeView to
 * switch panels, or call MenuManager, SaveManager or SceneLoader to start, continue, save or leave
 * a game. Story and Survival continue a saved game of that mode when there is one, otherwise they
 * start a new one.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(TextMeshProUGUI))]
[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(Selectable))]
public class MenuButton : MonoBehaviour, ISelectableUI
{
    /// <summary>
    /// Unity stores a serialized enum as its integer value, so reordering or inserting members
    /// changes the action of buttons already set up in scenes.
    /// </summary>
    private enum MenuButtonType
    {
        Story,
        Shop,
        Survival,
        Options,
        Exit,
        NewGameMedium,
        NewGameNo,
        NewGameEasy,
        NewGameHard,
        BackToMenu,
        SaveAndBackToMenu,
        CloseView,
        GameHelp,
        ResetProgress,
    }

    [SerializeField]
    private MenuButtonType buttonType;

    [SerializeField]
    private Image indicator; //left indicator object
    [SerializeField]
    private Sprite transparentBackground;
    [SerializeField]
    private Image btnBackground; //image on the right side


    private Animator anim;
    private bool isInteractable = true;
    private bool IsInEnterState { get; set; }

    void Awake()
    {
        anim = GetComponent<Animator>();       
    }

    void Start()
    {
        // The indicator shows only if ElementEnterUI(true) came before Start.
        indicator.enabled = IsInEnterState;
    }

    void ISelectableUI.ElementEnterUI(bool enter)
    {
        // The state is recorded even when the button is not interactable, even though the visuals
        // then stay unchanged.
        IsInEnterState = enter;
        
        if (enter)
        {
            OnPointerEnter();
        }
        else
        {            
            OnPointerExit();
        }
    }

    void ISelectableUI.ElementClickUI()
    {
        // A click from selection input goes through OnPointerDown, so it gets the same click sound
        // and action as a pointer click.
        OnPointerDown();
    }

        
    public void OnButtonClick()
    {
        switch (buttonType)
        {
            case MenuButtonType.Story:
                if (SaveManager.Instance.IsStoryGameSaved())
                {
                    MenuManager.Instance.ContinueGame();
                }
                else
                {
                    // A new story first opens the difficulty view, whose NewGame buttons call
                    // StartNewGame. The analytics report is sent when the view opens, before a
                    // difficulty is chosen.
                    ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.MenuNewGameView);
                    GameAnalytics.Instance.ReportStoryGameStarted();
                }
                break;

            case MenuButtonType.Survival:
                if (SaveManager.Instance.IsSurvivalGameSaved())
                {
                    MenuManager.Instance.ContinueSurvival();
                }
                else
                {
                    // Survival has no difficulty step, because PlaySurvival always uses Medium.
                    MenuManager.Instance.PlaySurvival();
                    GameAnalytics.Instance.ReportSurvivalGameStarted();
                }
                break;

            case MenuButtonType.Shop:
                Debug.Log("TODO add shop popup");
                break;

            case MenuButtonType.Options:
                ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.MenuRightPanelView);
                break;

            case MenuButtonType.Exit:
                MenuManager.Instance.ExitGame();
                break;

            case MenuButtonType.NewGameMedium:
                MenuManager.Instance.StartNewGame(Difficulty.Level.Medium);
                break;

            case MenuButtonType.NewGameHard:
                MenuManager.Instance.StartNewGame(Difficulty.Level.Hard);
                break;

            case MenuButtonType.NewGameEasy:
                MenuManager.Instance.StartNewGame(Difficulty.Level.Easy);
                break;

            case MenuButtonType.NewGameNo:
                // The button resets its own highlight and indicator before the view closes, since
                // a deactivated button gets no exit callback.
                OnPointerExit();
                ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.None);
                break;

            case MenuButtonType.BackToMenu:
                SceneLoader.Instance.LoadSceneWithFader("MainMenu");
                break;

            case MenuButtonType.SaveAndBackToMenu: //najpierw zapisuje a później wczytuje scene
                ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.None);

                // A survival run also saves the current day. Both modes then save through
                // SaveAndMenu.
                if (SaveManager.Instance.SaveData.gameData.survivalMode)
                {
                    SaveManager.Instance.SaveSurvival(GameManager.Day);
                }

                SaveManager.Instance.SaveAndMenu();

                break;

            case MenuButtonType.CloseView:
                OnPointerExit();
                ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.None);
                break;

            case MenuButtonType.GameHelp:
                OnPointerExit();
                ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.HelpView);
                break;

            case MenuButtonType.ResetProgress:
                ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.ResetProgressView);
                break;

            default:
                break;
        }
    }

    public void OnPointerEnter()
    {
        if (isInteractable)
        {

            PlayOnHoverSound();
            indicator.enabled = true;
            anim.Play("ButtonHighlighted");
        }

    }

    public void OnPointerDown()
    {
        if (isInteractable)
        {


            PlayClickSound();
            OnButtonClick();
        }
    }

    public void OnPointerExit()
    {
        if (isInteractable)
        {

            anim.Play("Idle");
            // Leaving swaps the right-side image for the transparent sprite. Nothing else in this
            // class sets it back.
            btnBackground.sprite = transparentBackground;
            indicator.enabled = false;
        }
    }

    private void PlayOnHoverSound()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_MouseHover);
    }

    private void PlayClickSound()
    {
        AudioManager.Instance.PlayOnce(AudioManager.Instance.ui_Click);
    }
}
