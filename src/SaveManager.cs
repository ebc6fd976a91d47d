using System.IO;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Keeps the game being played and its two save files, one for story and one for survival, as
/// JSON of GameData under Application.persistentDataPath.
/// </summary>
public class SaveManager
{
    private const string STORY_SAVE_FILE = "story_save.json";
    private const string SURVIVAL_SAVE_FILE = "survival_save.json";
    private const string SURVIVAL_BEST_DAYS_KEY = "SurvivalBestDays";

    private static readonly JsonSerializerOptions s_JsonOptions = new JsonSerializerOptions { IncludeFields = true };

    private static SaveManager s_Instance;
    public static SaveManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new SaveManager();
            }
            return s_Instance;
        }
    }

    public SaveData SaveData { get; private set; } = new SaveData();

    /// <summary>
    /// Starts a fresh game of that mode and writes it at once, replacing that mode's save.
    /// </summary>
    public void CreateNewGame(bool survival, Difficulty.Level difficulty)
    {
        SaveData.gameData = new GameData { survivalMode = survival, difficulty = difficulty };
        WriteSave(survival);
    }

    /// <summary>
    /// Loads that mode's save; a missing or unreadable file gives a fresh game of that mode.
    /// </summary>
    public void LoadGame(bool survival)
    {
        GameData data = null;
        string path = GetSavePath(survival);
        if (File.Exists(path))
        {
            try
            {
                data = JsonSerializer.Deserialize<GameData>(File.ReadAllText(path), s_JsonOptions);
            }
            catch (JsonException e)
            {
                Debug.LogError("Save file " + path + " can't be read: " + e.Message);
            }
        }
        if (data == null)
        {
            data = new GameData { survivalMode = survival };
        }
        SaveData.gameData = data;
    }

    public bool IsStoryGameSaved()
    {
        return File.Exists(GetSavePath(false));
    }

    public bool IsSurvivalGameSaved()
    {
        return File.Exists(GetSavePath(true));
    }

    /// <summary>
    /// The survival score: only a day count higher than the best one so far is kept.
    /// </summary>
    public void SaveSurvival(int day)
    {
        if (day > PlayerPrefs.GetInt(SURVIVAL_BEST_DAYS_KEY, 0))
        {
            PlayerPrefs.SetInt(SURVIVAL_BEST_DAYS_KEY, day);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Lets the game objects store their state (OnSave), writes the save of the current mode and
    /// goes back to the main menu.
    /// </summary>
    public void SaveAndMenu()
    {
        ApplicationEvents.OnSave();
        WriteSave(SaveData.gameData.survivalMode);
        SceneLoader.Instance.LoadSceneWithFader("MainMenu");
    }

    public void DeleteStorySave()
    {
        DeleteSave(false);
    }

    public void DeleteSurvivalSave()
    {
        DeleteSave(true);
    }

    private void WriteSave(bool survival)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(GetSavePath(survival), JsonSerializer.Serialize(SaveData.gameData, s_JsonOptions));
    }

    private void DeleteSave(bool survival)
    {
        string path = GetSavePath(survival);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// Built on every call, so a changed persistentDataPath is followed.
    /// </summary>
    private string GetSavePath(bool survival)
    {
        return Path.Combine(Application.persistentDataPath, survival ? SURVIVAL_SAVE_FILE : STORY_SAVE_FILE);
    }
}
