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

    /// <summary>
    /// The buildings are found lazily, so after a scene load they are found again in the new scene.
    /// </summary>
    public static ElectroResourcesContainer ElectroContainer { get { return Found(ref s_ElectroContainer); } }
    public static FoodResourcesContainer FoodContainer { get { return Found(ref s_FoodContainer); } }
    public static WoodResourcesContainer WoodContainer { get { return Found(ref s_WoodContainer); } }
    public static BatteryContainer BatteryContainer { get { return Found(ref s_BatteryContainer); } }
    public static WeatherStation WeatherStation { get { return Found(ref s_WeatherStation); } }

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
        get { return Rewired.ReInput.players.GetPlayer(0); }
    }

    public static int Day
    {
        get { return (int)(SaveManager.Instance.SaveData.gameData.gameTime / MINUTES_IN_DAY); }
    }

    private static T Found<T>(ref T found) where T : Object
    {
        if (found == null)
        {
            found = FindObjectOfType<T>();
        }
        return found;
    }

    private void Awake()
    {
        GameSpeed = TimeSettings.NormalGameSpeed;
    }

    private void Update()
    {
        SaveManager.Instance.SaveData.gameData.gameTime += Time.deltaTime * GameSpeed;
    }
}
