using UnityEngine;

/// <summary>
/// The game screen's overlay: shared display formats and weather icons, game pause, and the pause
/// button that opens the pause menu.
/// </summary>
public class GameUiView : MonoBehaviour
{
    public const string RESOURCES_FORMAT = "{0}/{1}";
    public const string RESOURCES_HOUR_FORMAT = "{0:0.0}h";
    public const string TEMPERATURE_FORMAT = "{0}°C";

    private static GameUiView s_Instance;
    public static GameUiView Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<GameUiView>();
            }
            return s_Instance;
        }
    }

    public Sprite temperatureNoData;
    public Sprite temperatureDeath;
    public Sprite temperatureSnowy;
    public Sprite temperatureSunny;

    void Start()
    {
        // Clears any view left open from the previous scene.
        ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.None);
    }

    /// <summary>
    /// Toggles: a running game stops, a stopped one goes back to normal speed.
    /// </summary>
    public void PauseGame()
    {
        if (GameManager.GameSpeed > 0f)
        {
            GameManager.GameSpeed = 0f;
            ApplicationEvents.OnGamePause.Invoke(true);
        }
        else
        {
            GameManager.GameSpeed = TimeSettings.NormalGameSpeed;
            ApplicationEvents.OnGamePause.Invoke(false);
        }
    }

    /// <summary>
    /// The pause button: opens the pause menu, which pauses the game.
    /// </summary>
    public void OnPauseButtonTapped()
    {
        ApplicationEvents.OnChangeView.Invoke(ViewList.ViewType.ExitGameView);
    }
}
