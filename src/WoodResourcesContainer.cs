/// <summary>
/// The wood store, which feeds the furnace; the furnace's breakdowns are this container's.
/// </summary>
public class WoodResourcesContainer : ResourcesContainer
{
    protected override GameData.Container_C Data
    {
        get { return SaveManager.Instance.SaveData.gameData.WoodContainer; }
    }

    /// <summary>
    /// Hours the stored wood keeps the furnace burning.
    /// </summary>
    public float BurningTime
    {
        get { return ResourcesCount * TimeSettings.MinutesOnOneWood / 60f; }
    }

    /// <summary>
    /// Burning time against what a full store on the current level burns.
    /// </summary>
    public float GetBurningTimeProgress()
    {
        return Fraction(BurningTime, MaxCapacityOnCurrentLevel * TimeSettings.MinutesOnOneWood / 60f);
    }
}
