using System;
using System.Collections.Generic;

/// <summary>
/// One day of the forecast; kept in the save with the weather station.
/// </summary>
[Serializable]
public class Weather
{
    public float Temperature;
    /// <summary>
    /// The day's kinds of weather, the main one first.
    /// </summary>
    public List<WeatherType> type = new List<WeatherType>();
}
