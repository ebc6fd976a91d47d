/*
 * Exposes tuning values for game speed, repairs, resources, temperature, camera and notifications
 * as static read-only properties backed by a ScriptableObject asset. Each property goes through
 * Instance, which loads the asset from Resources/Settings/TimeSettings on first use and caches it.
 * The properties read their field without checking Instance, so the asset must exist before any of
 * them is used. Values come only from the asset; an unset field reads as 0.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Settings/Time Settings", fileName = "TimeSettings")]
public class TimeSettings : ScriptableObject 
{
    /// <summary>
    /// Load runs only while the cache is null, so a missing asset is looked up again on every
    /// access.
    /// </summary>
    public static TimeSettings Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = Resources.Load<TimeSettings>("Settings/TimeSettings");
            }
            return s_Instance;
        }
    }
    private static TimeSettings s_Instance;

    /// <summary>
    /// Each accessor reads the field at call time, so changes to the loaded asset show on the next
    /// read.
    /// </summary>
    public static float ZoomFadeSpeed           { get{ return Instance.m_zoomFadeSpeed ;} }

    public static float FastGameSpeed           { get{ return Instance.m_fastGameSpeed ;} }
    public static float NormalGameSpeed         { get{ return Instance.m_normalGameSpeed ;} }

    public static float GameStartHour           { get{ return Instance.m_gameStartHour ;} }

    /// <summary>
    /// The only integer setting; all the others are floats.
    /// </summary>
    public static int   GamelengthDays           { get{ return Instance.m_gamelengthDays;} }
    
    public static float RepairFactor            { get{ return Instance.m_repairFactor ;} }
    public static float UpgradeFactor           { get{ return Instance.m_upgradeFactor ;} }
    
    /// <summary>
    /// Returned exactly as stored in the asset; this class applies no unit conversion.
    /// </summary>
    public static float MinutesOnOneWood        { get{ return Instance.m_minutesOnOneWood ;} }
    public static float SpoilOneFoodEveryMinute { get{ return Instance.m_spoilOneFoodEveryMinute ;} }  

    /// <summary>
    /// Section heat, weather temperature and section temperature speeds are three independent
    /// fields; the last two use capitalised field names but are read the same way.
    /// </summary>
    public static float ChangeHeatLevelInSectionSpeed { get{ return Instance.m_changeHeatLevelInSectionSpeed ;} }
    public static float ChangeWeatherTemperatureSpeed { get{ return Instance.m_ChangeWeatherTemperatureSpeed ;} }
    public static float ChangeSectionTemperatureSpeed { get{ return Instance.m_ChangeSectionTemperatureSpeed ;} }

    public static float ChangeWeatherConditionSpeed { get{ return Instance.m_ChangeWeatherConditionSpeed ;} }
    public static float ChangeDayNightSpeed         { get{ return Instance.m_ChangeDayNightSpeed ;} }

    public static float LerpDuration            { get{ return Instance.m_lerpDuration ;} }
    
    public static float CameraFocusMoveSpeed   { get{ return Instance.m_cameraFocusMoveSpeed ;} }
    public static float MaxCameraFocusTime     { get{ return Instance.m_maxCameraFocusTime;} }

    
    public static float ResourcesLevelAdjustSpeed       { get { return Instance.m_resourcesLevelAdjustSpeed; } }
    public static float MonolithRiseSpeed               { get { return Instance.m_monolithRiseSpeed; } }

    /// <summary>
    /// Plain floats from the asset with no clamping here, so zero or negative values pass straight
    /// through.
    /// </summary>
    public static float NotificationShowDuration        { get { return Instance.m_NotificationShowDuration; } }
    public static float BreakCooldownMinutes            { get { return Instance.m_BreakCooldownMinutes; } }


    // SERIALIZED PRIVATEs 
    /// <summary>
    /// zoom
    /// </summary>
    [SerializeField] private float m_zoomFadeSpeed;
    
    /// <summary>
    /// time
    /// </summary>
    [SerializeField] private float m_fastGameSpeed;
    /// <summary>
    /// Serialized but private, so only the Inspector or the asset file sets them; no code here
    /// writes to them.
    /// </summary>
    [SerializeField] private float m_normalGameSpeed;
    [SerializeField] private float m_gameStartHour;

    [SerializeField] private int m_gamelengthDays;

    /// <summary>
    /// repair
    /// </summary>
    [SerializeField] private float m_repairFactor;
    [SerializeField] private float m_upgradeFactor;

    /// <summary>
    /// Resources
    /// </summary>
    [SerializeField] private float m_minutesOnOneWood;
    [SerializeField] private float m_spoilOneFoodEveryMinute;

    [SerializeField] private float m_changeHeatLevelInSectionSpeed;

    [SerializeField] private float m_lerpDuration;

    [SerializeField] private float m_cameraFocusMoveSpeed;
    [SerializeField] private float m_maxCameraFocusTime;


    [SerializeField] private float m_ChangeWeatherTemperatureSpeed;
    [SerializeField] private float m_ChangeSectionTemperatureSpeed;

    [SerializeField] private float m_ChangeWeatherConditionSpeed;
    [SerializeField] private float m_ChangeDayNightSpeed;

    [SerializeField] private float m_resourcesLevelAdjustSpeed;
    [SerializeField] private float m_monolithRiseSpeed;

    [SerializeField] private float m_NotificationShowDuration;

    [SerializeField] private float m_BreakCooldownMinutes;
}
