/*
 * Keyboard and gamepad navigation for the menu, using the first Rewired player. Any stick or
 * button input while nothing is selected gives focus to the first button of the open panel.
 * UICancel closes the new-game or options panel. A horizontal push on an OptionsButton other than
 * Back changes its value by one step per push.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MenuControls : MonoBehaviour
{
    [SerializeField]
    private GameObject options;
    [SerializeField]
    private GameObject newGame;


    [Space(10)]
    [SerializeField]
    private GameObject firstFocusLeft;
    [SerializeField]
    private GameObject firstFocusRight;
    [SerializeField]
    private GameObject firstFocusNewGame;


    private static MenuControls s_Instance;
    public static MenuControls Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<MenuControls>();
            }
            return s_Instance;
        }

    }

    private Rewired.Player m_rePlayer;
    public Rewired.Player RePlayer
    {
        get
        {
            if (m_rePlayer == null)
            {
                m_rePlayer = Rewired.ReInput.players.GetPlayer(0);
            }
            return m_rePlayer;
        }
    }

    /// <summary>
    /// This is a latch: it is cleared by a horizontal step and set again only when both axes are
    /// back near zero.
    /// </summary>
    public bool canMove;

    void Update()
    {
        float vert = RePlayer.GetAxis("UIVertical");
        float hor = RePlayer.GetAxis("UIHorizontal");

        // Values within 0.015 of zero count as no input.
        if (!MathTools.Approximation(vert, 0, 0.015f) || !MathTools.Approximation(hor, 0, 0.015f) || RePlayer.GetAnyButtonDown())
        {
            FocusInput();
        }


        // This runs before the move check, so a push in the very frame after the stick was centred
        // already counts.
        if (MathTools.Approximation(vert, 0, 0.015f) && MathTools.Approximation(hor, 0, 0.015f))
        {
            canMove = true;
        }

        if (RePlayer.GetButtonDown("UICancel"))
        {
            if (newGame.activeSelf || options.activeSelf)
            {
                ApplicationEvents.OnChangeView(ViewList.ViewType.None);
            }
        }


        // Vertical must stay under 0.45, so diagonal pushes used to move between buttons do not
        // change values. For example, hor 0.8 and vert 0.1 steps once; while the stick is held,
        // canMove stays false until both axes drop near zero.
        if (canMove && Mathf.Abs(hor) > 0.2f && Mathf.Abs(vert) < 0.45f)
        {
            canMove = false;

            GameObject currentButton = EventSystem.current.currentSelectedGameObject;
            if (currentButton != null)
            {
                OptionsButton b = currentButton.GetComponent<OptionsButton>();

                if (b != null && b.buttonType != OptionsButton.OptionButtonType.Back)
                {
                    // A right push calls ButtonClick(false) and a left push calls
                    // ButtonClick(true).
                    if (hor > 0.2f)
                    {
                        b.ButtonClick(false);
                    }
                    else if (hor < -0.2f)
                    {
                        b.ButtonClick(true);
                    }
                }
            }
        }
    }

    private void FocusInput()
    {
        // Focus is set only when nothing is selected. The new-game panel comes first, then
        // options, then the left menu.
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            if (newGame.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(firstFocusNewGame);
                return;
            }
            else if (options.activeSelf)
            {
                EventSystem.current.SetSelectedGameObject(firstFocusRight);
                return;

            }
            else
            {
                EventSystem.current.SetSelectedGameObject(firstFocusLeft);
            }
        }
    }
}
