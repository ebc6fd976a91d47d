using UnityEngine;

/// <summary>
/// A store building (power, food, wood) bound to its Container_C in the save: stock and capacity
/// by level, and upgrade and repair paid from the power store that finish after a span of game
/// time.
/// </summary>
public abstract class ResourcesContainer : MonoBehaviour
{
    /// <summary>
    /// Levels run 0..maxLevel; the cost tables and capacityOnLevel need an entry for every level
    /// (the canvases read the upgrade cost at max level too).
    /// </summary>
    public int maxLevel;
    public int[] nextUpgradeElectroCost;
    public int[] repairElectroCost;
    public int[] capacityOnLevel;

    /// <summary>
    /// Read from the save on every use, so a loaded or new game is followed.
    /// </summary>
    protected abstract GameData.Container_C Data { get; }

    private static float GameTime
    {
        get { return SaveManager.Instance.SaveData.gameData.gameTime; }
    }

    public int CurrentLevel { get { return Data.currentLevel; } }

    public int ResourcesCount
    {
        get { return Data.resourcesCount; }
        set { Data.resourcesCount = value; }
    }

    public bool IsBroken { get { return Data.isBroken; } }
    public bool isRepairing { get { return Data.isRepairing; } }
    public bool isUpgrading { get { return Data.isUpgrading; } }

    /// <summary>
    /// 0 to 1 over the game time the repair or upgrade takes.
    /// </summary>
    public float repairProgress { get { return Progress(Data.repairStartTime, Data.repairEndTime); } }
    public float upgradeProgress { get { return Progress(Data.upgradeStartTime, Data.upgradeEndTime); } }

    public int MaxCapacityOnCurrentLevel { get { return capacityOnLevel[CurrentLevel]; } }

    /// <summary>
    /// The three bars share one scale: the capacity at max level.
    /// </summary>
    public float GetCurrentResourcesProgress()
    {
        return Fraction(ResourcesCount, capacityOnLevel[maxLevel]);
    }

    public float GetCurrentCapacityProgress()
    {
        return Fraction(MaxCapacityOnCurrentLevel, capacityOnLevel[maxLevel]);
    }

    public float GetNextLevelCapacityProgress()
    {
        return Fraction(capacityOnLevel[Mathf.Min(CurrentLevel + 1, maxLevel)], capacityOnLevel[maxLevel]);
    }

    /// <summary>
    /// Takes the cost from the power store and levels up TimeSettings.UpgradeFactor game minutes
    /// later. Does nothing while upgrading, at max level, or when the power store can't pay.
    /// </summary>
    public void Upgrade()
    {
        if (CurrentLevel < maxLevel)
        {
            StartAction(ref Data.isUpgrading, ref Data.upgradeStartTime, ref Data.upgradeEndTime, nextUpgradeElectroCost[CurrentLevel], TimeSettings.UpgradeFactor);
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
            StartAction(ref Data.isRepairing, ref Data.repairStartTime, ref Data.repairEndTime, repairElectroCost[CurrentLevel], TimeSettings.RepairFactor);
        }
    }

    private void Update()
    {
        if (EndAction(ref Data.isUpgrading, Data.upgradeEndTime))
        {
            Data.currentLevel++;
            ApplicationEvents.OnWorldSpaceCanvasUpdate();
        }
        if (EndAction(ref Data.isRepairing, Data.repairEndTime))
        {
            Data.isBroken = false;
            ApplicationEvents.OnWorldSpaceCanvasUpdate();
        }
    }

    /// <summary>
    /// Starts an upgrade or repair: unless one runs already, its cost is taken from the power store
    /// and it runs from now for span game minutes. Also used by WeatherStation and Module.
    /// </summary>
    internal static void StartAction(ref bool running, ref float startTime, ref float endTime, int cost, float span)
    {
        if (running || !TakePower(cost))
        {
            return;
        }
        running = true;
        startTime = GameTime;
        endTime = GameTime + span;
    }

    /// <summary>
    /// Ends a running upgrade or repair once its time has come; true when it ended now.
    /// </summary>
    internal static bool EndAction(ref bool running, float endTime)
    {
        if (!running || GameTime < endTime)
        {
            return false;
        }
        running = false;
        return true;
    }

    /// <summary>
    /// Takes the cost from the power store, if it holds that much.
    /// </summary>
    private static bool TakePower(int cost)
    {
        ElectroResourcesContainer store = GameManager.ElectroContainer;
        if (store.ResourcesCount < cost)
        {
            return false;
        }
        store.ResourcesCount -= cost;
        return true;
    }

    /// <summary>
    /// How far game time has gone from start to end, 0 to 1.
    /// </summary>
    internal static float Progress(float startTime, float endTime)
    {
        return endTime > startTime ? Mathf.Clamp01((GameTime - startTime) / (endTime - startTime)) : 1f;
    }

    protected static float Fraction(float value, float max)
    {
        return max > 0f ? Mathf.Clamp01(value / max) : 0f;
    }
}
