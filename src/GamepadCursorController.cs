using UnityEngine;

/// <summary>
/// Persistent: tells whether the controller or the mouse is in use. A controller button or stick
/// switches to gamepad input, moving or clicking the mouse switches back.
/// </summary>
public class GamepadCursorController : MonoBehaviour
{
    public static bool GamepadInput;
    public static event System.Action OnGamepadActivated = delegate {};

    private Rewired.Player m_rePlayer;
    private Rewired.Player RePlayer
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

    private Vector3 lastMousePosition;

    private void Awake()
    {
        lastMousePosition = Input.mousePosition;
    }

    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    private void Update()
    {
        bool mouseUsed = Input.mousePosition != lastMousePosition || Input.GetMouseButtonDown(0);
        lastMousePosition = Input.mousePosition;

        if (!GamepadInput)
        {
            if (RePlayer.GetAnyButtonDown()
                || !MathTools.Approximation(RePlayer.GetAxis("UIHorizontal"), 0f, 0.015f)
                || !MathTools.Approximation(RePlayer.GetAxis("UIVertical"), 0f, 0.015f))
            {
                GamepadInput = true;
                OnGamepadActivated();
                ApplicationEvents.OnGamepadInputActivated();
            }
        }
        else if (mouseUsed)
        {
            GamepadInput = false;
            ApplicationEvents.OnMouseInputActivated();
        }
    }
}
