/*
 * Weather tuning asset loaded from Resources/Settings/WeatherSettings and exposed through static
 * read-only properties: hour settings, temperature limits, a temperature change curve and a list
 * of scheduled storms. Every property reads through a lazily cached Instance without a null check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Settings/Weather Settings", fileName = "WeatherSettings")]
public class WeatherSettings : ScriptableObject
{
    public static WeatherSettings Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = Resources.Load<WeatherSettings>("Settings/WeatherSettings");

            }
            return s_Instance;
        }
    }
    private static WeatherSettings s_Instance;

    /// <summary>
    /// The hours and WarningTemperature are whole ints; the other temperature values are floats.
    /// </summary>
    public static int                           DayStartHour { get { return Instance.m_DayStartHour; } }
    public static int                           NightStartHour { get { return Instance.m_NightStartHour; } }
    public static int                           WeatherChangeHour { get { return Instance.m_WeatherChangeHour; } }
    public static int                           WarningTemperature { get { return Instance.m_WarningTemperature; } }
    public static float                         NightTempPenalty { get { return Instance.m_NightTempPenalty; } }
    public static float                         TempChangeSpeed { get { return Instance.m_TempChangeSpeed; } }
    public static float                         FirstDayMinTemp { get { return Instance.m_FirstDayMinTemp; } }
    public static float                         FirstDayMaxTemp { get { return Instance.m_FirstDayMaxTemp; } }

    public static AnimationCurve                TemperatureChangeCurve { get { return Instance.m_TemperatureChangeCurve; } }
    /// <summary>
    /// Returns the asset's own list, not a copy, so changes made through it alter the loaded
    /// asset's data.
    /// </summary>
    public static List<Storm_C>                 StormList { get { return Instance.m_StormList; } }


    /// <summary>
    /// One storm per entry, keyed by StormDay; nothing here checks that days are unique or that
    /// StormMinTemp is at most StormMaxTemp.
    /// </summary>
    [Serializable]
    public class Storm_C
    {
        public int   StormDay;
        /// <summary>
        /// Range only limits the Inspector slider; values written by code or in the asset file are
        /// not clamped.
        /// </summary>
        [Range(-100, -60)]
        public float StormMinTemp;
        [Range(-100, -60)]
        public float StormMaxTemp;
        [Range(-100, -20)]
        public float DayAfterStormTemp;
    }


    [SerializeField][Range(0, 23)] private int m_DayStartHour;          // DaytimeUIController
    [SerializeField][Range(0, 23)] private int m_NightStartHour;        // DaytimeUIController
    [SerializeField][Range(0, 23)] private int m_WeatherChangeHour;     // every day send a forecast

    [SerializeField][Range ( -100 , 0) ] private int m_WarningTemperature;  // warning message on board->gameplay tab

    [SerializeField][Range ( 0f , 1f) ] private float m_NightTempPenalty;  // night temp change

    [SerializeField] private float m_TempChangeSpeed;                   // day temp change speed

    /// <summary>
    /// Both first-day bounds share the same range and nothing orders them, so the minimum can be
    /// set above the maximum.
    /// </summary>
    [SerializeField] [Range (-30 , -10) ] private float m_FirstDayMinTemp; // day temp change
    [SerializeField] [Range ( -30 , -10) ] private float m_FirstDayMaxTemp; // day temp change

    [SerializeField] private AnimationCurve m_TemperatureChangeCurve;   // day temp change

    [Header("Weather Creator Properties")]
    [SerializeField] private List<Storm_C> m_StormList;
}
