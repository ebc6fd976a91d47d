using UnityEngine;

/// <summary>
/// One of the base's modules, bound to gameData.Module[moduleIndex]; it can only break and be
/// repaired, paid from the power store.
/// </summary>
public class Module : MonoBehaviour
{
    public int moduleIndex;
    public int repairElectroCost;

    private GameData.SimpleObject_C Data
    {
        get { return SaveManager.Instance.SaveData.gameData.Module[moduleIndex]; }
    }

    public bool IsBroken { get { return Data.isBroken; } }
    public bool isRepairing { get { return Data.isRepairing; } }
    public float repairProgress { get { return ResourcesContainer.Progress(Data.repairStartTime, Data.repairEndTime); } }

    /// <summary>
    /// Takes the cost from the power store and mends TimeSettings.RepairFactor game minutes later.
    /// Does nothing unless broken and not yet repairing, or when the power store can't pay.
    /// </summary>
    public void Repair()
    {
        if (IsBroken)
        {
            ResourcesContainer.StartAction(ref Data.isRepairing, ref Data.repairStartTime, ref Data.repairEndTime, repairElectroCost, TimeSettings.RepairFactor);
        }
    }

    private void Update()
    {
        if (ResourcesContainer.EndAction(ref Data.isRepairing, Data.repairEndTime))
        {
            Data.isBroken = false;
            ApplicationEvents.OnWorldSpaceCanvasUpdate();
        }
    }
}
