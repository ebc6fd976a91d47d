using UnityEngine;

/// <summary>
/// Persistent: tells whether the controller or the mouse is in use. A controller button or stick
/// switches to gamepad input, moving or clicking the mouse switches back.
/// </summary>
public class GamepadCursorController : MonoBehaviour
{
    public static bool GamepadInput;
    public static event System.Action OnGamepadActivated = delegate {};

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
            if (GameManager.Input.GetAnyButtonDown()
                || !MathTools.Approximation(GameManager.Input.GetAxis("UIHorizontal"), 0f, 0.015f)
                || !MathTools.Approximation(GameManager.Input.GetAxis("UIVertical"), 0f, 0.015f))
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
