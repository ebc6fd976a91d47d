/// <summary>
/// None comes first, so a default value means clear weather.
/// </summary>
public enum WeatherType
{
    None,
    Snow,
    Storm
}
