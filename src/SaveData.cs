using System;

/// <summary>
/// What SaveManager holds for the game being played.
/// </summary>
[Serializable]
public class SaveData
{
    /// <summary>
    /// Never null: SaveManager only ever puts a loaded or new GameData here.
    /// </summary>
    public GameData gameData = new GameData();
}
