using UnityEngine;

/// <summary>
/// A store building (power, food, wood) bound to its Container_C in the save: stock and capacity
/// by level, and upgrade and repair paid from the power store that finish after a span of game
/// time.
/// </summary>
public abstract class ResourcesContainer : MonoBehaviour
{
    /// <summary>
    /// Levels run 0..maxLevel; the cost tables need an entry for every level below maxLevel (repair:
    /// every level), capacityOnLevel one for every level.
    /// </summary>
    public int maxLevel;
    public int[] nextUpgradeElectroCost;
    public int[] repairElectroCost;
    public int[] capacityOnLevel;

    /// <summary>
    /// Read from the save on every use, so a loaded or new game is followed.
    /// </summary>
    protected abstract GameData.Container_C Data { get; }

    internal static float GameTime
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
        if (isUpgrading || CurrentLevel >= maxLevel || !TakePower(nextUpgradeElectroCost[CurrentLevel]))
        {
            return;
        }
        Data.isUpgrading = true;
        Data.upgradeStartTime = GameTime;
        Data.upgradeEndTime = GameTime + TimeSettings.UpgradeFactor;
    }

    /// <summary>
    /// Takes the cost from the power store and mends TimeSettings.RepairFactor game minutes later.
    /// Does nothing unless broken and not yet repairing, or when the power store can't pay.
    /// </summary>
    public void Repair()
    {
        if (!IsBroken || isRepairing || !TakePower(repairElectroCost[CurrentLevel]))
        {
            return;
        }
        Data.isRepairing = true;
        Data.repairStartTime = GameTime;
        Data.repairEndTime = GameTime + TimeSettings.RepairFactor;
    }

    private void Update()
    {
        if (Data.isUpgrading && GameTime >= Data.upgradeEndTime)
        {
            Data.isUpgrading = false;
            Data.currentLevel++;
            ApplicationEvents.OnWorldSpaceCanvasUpdate();
        }
        if (Data.isRepairing && GameTime >= Data.repairEndTime)
        {
            Data.isRepairing = false;
            Data.isBroken = false;
            ApplicationEvents.OnWorldSpaceCanvasUpdate();
        }
    }

    /// <summary>
    /// Takes the cost from the power store, if it holds that much.
    /// </summary>
    internal static bool TakePower(int cost)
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
