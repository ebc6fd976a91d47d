using UnityEngine;

/// <summary>
/// The game scene's hub: the buildings that the canvases read, game speed and pause flag, the
/// controller player and the day. In the game scene it runs the clock.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Game time counts minutes, as StoryEvent.Time does.
    /// </summary>
    private const float MINUTES_IN_DAY = 24f * 60f;

    private static ElectroResourcesContainer s_ElectroContainer;
    private static FoodResourcesContainer s_FoodContainer;
    private static WoodResourcesContainer s_WoodContainer;
    private static BatteryContainer s_BatteryContainer;
    private static WeatherStation s_WeatherStation;
    private static Rewired.Player s_Input;

    /// <summary>
    /// The buildings are found lazily, so after a scene load they are found again in the new scene.
    /// </summary>
    public static ElectroResourcesContainer ElectroContainer
    {
        get
        {
            if (s_ElectroContainer == null)
            {
                s_ElectroContainer = FindObjectOfType<ElectroResourcesContainer>();
            }
            return s_ElectroContainer;
        }
    }

    public static FoodResourcesContainer FoodContainer
    {
        get
        {
            if (s_FoodContainer == null)
            {
                s_FoodContainer = FindObjectOfType<FoodResourcesContainer>();
            }
            return s_FoodContainer;
        }
    }

    public static WoodResourcesContainer WoodContainer
    {
        get
        {
            if (s_WoodContainer == null)
            {
                s_WoodContainer = FindObjectOfType<WoodResourcesContainer>();
            }
            return s_WoodContainer;
        }
    }

    public static BatteryContainer BatteryContainer
    {
        get
        {
            if (s_BatteryContainer == null)
            {
                s_BatteryContainer = FindObjectOfType<BatteryContainer>();
            }
            return s_BatteryContainer;
        }
    }

    public static WeatherStation WeatherStation
    {
        get
        {
            if (s_WeatherStation == null)
            {
                s_WeatherStation = FindObjectOfType<WeatherStation>();
            }
            return s_WeatherStation;
        }
    }

    /// <summary>
    /// Game minutes per real second; 0 while paused.
    /// </summary>
    public static float GameSpeed { get; set; }

    public static bool IsPauseMenuActive { get; set; }

    /// <summary>
    /// The Rewired player, not the crew's Player.
    /// </summary>
    public static Rewired.Player Input
    {
        get
        {
            if (s_Input == null)
            {
                s_Input = Rewired.ReInput.players.GetPlayer(0);
            }
            return s_Input;
        }
    }

    public static int Day
    {
        get { return (int)(SaveManager.Instance.SaveData.gameData.gameTime / MINUTES_IN_DAY); }
    }

    private void Awake()
    {
        GameSpeed = TimeSettings.NormalGameSpeed;
    }

    private void Update()
    {
        s_Input = Rewired.ReInput.players.GetPlayer(0);
        SaveManager.Instance.SaveData.gameData.gameTime += Time.deltaTime * GameSpeed;
    }
}
