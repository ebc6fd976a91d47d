using UnityEngine;

/// <summary>
/// The powerplant's battery; the powerplant's parts show only once it is unlocked.
/// </summary>
public class BatteryContainer : MonoBehaviour
{
    public bool IsUnlocked
    {
        get { return SaveManager.Instance.SaveData.gameData.BatteryContainer.isUnlocked; }
    }
}
