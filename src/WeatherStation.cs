using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The weather station, bound to WeatherStation_C in the save: today's temperature and a forecast
/// of the coming days (one more day per level), with upgrade and repair as the stores have.
/// </summary>
public class WeatherStation : MonoBehaviour
{
    /// <summary>
    /// Levels run 0..maxLevel; the cost tables are indexed by the current level.
    /// </summary>
    public int maxLevel;
    public int[] nextUpgradeElectroCost;
    public int[] repairElectroCost;

    private GameData.WeatherStation_C Data
    {
        get { return SaveManager.Instance.SaveData.gameData.WeatherStation; }
    }

    public int CurrentLevel { get { return Data.currentLevel; } }
    public bool IsBroken { get { return Data.isBroken; } }
    public bool isRepairing { get { return Data.isRepairing; } }
    public bool isUpgrading { get { return Data.isUpgrading; } }
    public float repairProgress { get { return ResourcesContainer.Progress(Data.repairStartTime, Data.repairEndTime); } }
    public float upgradeProgress { get { return ResourcesContainer.Progress(Data.upgradeStartTime, Data.upgradeEndTime); } }

    /// <summary>
    /// Without power in the store the station shows no data.
    /// </summary>
    public bool GotPower { get { return GameManager.ElectroContainer.ResourcesCount > 0; } }

    public float CurrentTemperature { get { return Forecast[GameManager.Day].Temperature; } }

    /// <summary>
    /// One entry a day from day 0, kept in the save. Days are added whenever it is shorter than
    /// today + maxLevel + 1, so every cell the canvas can show has a day.
    /// </summary>
    public List<Weather> Forecast
    {
        get
        {
            if (Data.forecast == null)
            {
                Data.forecast = new List<Weather>();
            }
            while (Data.forecast.Count <= GameManager.Day + maxLevel + 1)
            {
                Data.forecast.Add(CreateWeather(Data.forecast.Count));
            }
            return Data.forecast;
        }
    }

    public float GetCurrentLevelUpgradeProgress()
    {
        return maxLevel > 0 ? (float)CurrentLevel / maxLevel : 1f;
    }

    public float GetNextLevelUpgradeProgress()
    {
        return maxLevel > 0 ? (float)Mathf.Min(CurrentLevel + 1, maxLevel) / maxLevel : 1f;
    }

    /// <summary>
    /// Takes the cost from the power store and levels up TimeSettings.UpgradeFactor game minutes
    /// later. Does nothing while upgrading, at max level, or when the power store can't pay.
    /// </summary>
    public void Upgrade()
    {
        if (CurrentLevel < maxLevel)
        {
            ResourcesContainer.StartAction(ref Data.isUpgrading, ref Data.upgradeStartTime, ref Data.upgradeEndTime, nextUpgradeElectroCost[CurrentLevel], TimeSettings.UpgradeFactor);
        }
    }

    /// <summary>
    /// Takes the cost from the power store and mends TimeSettings.RepairFactor game minutes later.
    /// Does nothing unless broken and not yet repairing, or when the power store can't pay.
    /// </summary>
    public void Repair()
    {
        if (IsBroken)
        {
            ResourcesContainer.StartAction(ref Data.isRepairing, ref Data.repairStartTime, ref Data.repairEndTime, repairElectroCost[CurrentLevel], TimeSettings.RepairFactor);
        }
    }

    private void Update()
    {
        if (ResourcesContainer.EndAction(ref Data.isUpgrading, Data.upgradeEndTime))
        {
            Data.currentLevel++;
            ApplicationEvents.OnWorldSpaceCanvasUpdate();
        }
        if (ResourcesContainer.EndAction(ref Data.isRepairing, Data.repairEndTime))
        {
            Data.isBroken = false;
            ApplicationEvents.OnWorldSpaceCanvasUpdate();
        }
    }

    /// <summary>
    /// A storm's day takes its storm temperatures and the day after it DayAfterStormTemp; any other
    /// day lies between the first day's bounds, clear or snowy.
    /// </summary>
    private static Weather CreateWeather(int day)
    {
        Weather weather = new Weather();
        foreach (WeatherSettings.Storm_C storm in WeatherSettings.StormList)
        {
            if (storm.StormDay == day)
            {
                weather.Temperature = Random.Range(storm.StormMinTemp, storm.StormMaxTemp);
                weather.type.Add(WeatherType.Storm);
                return weather;
            }
        }
        foreach (WeatherSettings.Storm_C storm in WeatherSettings.StormList)
        {
            if (storm.StormDay + 1 == day)
            {
                weather.Temperature = storm.DayAfterStormTemp;
                weather.type.Add(WeatherType.Snow);
                return weather;
            }
        }
        weather.Temperature = Random.Range(WeatherSettings.FirstDayMinTemp, WeatherSettings.FirstDayMaxTemp);
        weather.type.Add(Random.value < 0.5f ? WeatherType.None : WeatherType.Snow);
        return weather;
    }
}
