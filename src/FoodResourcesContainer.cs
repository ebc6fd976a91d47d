/// <summary>
/// The food store, bound to the save's FoodContainer entry.
/// </summary>
public class FoodResourcesContainer : ResourcesContainer
{
    protected override GameData.Container_C Data
    {
        get { return SaveManager.Instance.SaveData.gameData.FoodContainer; }
    }
}
