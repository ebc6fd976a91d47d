/// <summary>
/// The power store; it pays for every upgrade and repair, its own included.
/// </summary>
public class ElectroResourcesContainer : ResourcesContainer
{
    protected override GameData.Container_C Data
    {
        get { return SaveManager.Instance.SaveData.gameData.ElectroContainer; }
    }
}
