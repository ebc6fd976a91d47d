/*
 * Checks the game's settings assets, its localized terms, the lazily built defaults of GameData,
 * and how SaveManager writes, reads and scores saves. The Data property reads SaveManager.Instance
 * on every use. After a CreateNewGame or LoadGame it therefore shows the newly current save, not
 * an earlier object. The save tests work in the per-test data folder that the base class creates,
 * so each test starts with no save files.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using I2.Loc;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Job 22 (settings assets, GameData, localized terms) and the save rules of SaveManager.
    /// </summary>
    public class GameDataTests : GameTest
    {
        static GameData Data => SaveManager.Instance.SaveData.gameData;

        // Job 22
        [Fact]
        public void Settings_load_from_their_assets_story_events_sorted_and_terms_follow_the_language()
        {
            Assert.Equal(Color.red, ColorSettings.ColorRed);
            Assert.Equal(16f, TimeSettings.NormalGameSpeed);
            Assert.Equal(new[] { 3, 7 }, WeatherSettings.StormList.Select(s => s.StormDay));
            Assert.Equal(0.5f, WeatherSettings.TemperatureChangeCurve.Evaluate(0.5f));
            Assert.Equal(5, GamePlayerSettings.MaxResourcesCapacity);
            // Comparing the list with its own sorted copy fails on any out-of-order pair, and the
            // count pins the list at six events.
            var times = StorySettings.StoryEventList.Select(e => e.Time).ToList();
            Assert.Equal(6, times.Count);
            Assert.Equal(times.OrderBy(t => t), times);
            Assert.Equal(StoryEvent.Type.AiTalk1, StorySettings.StoryEventList[0].EventType);

            Assert.Equal("Upgrade", ScriptLocalization.Gui.upgradeObject);
            // Setting the language changes what both the generated term properties and the lookup
            // by term path return, with no reload call. The base class sets English again for the
            // next test.
            LocalizationManager.CurrentLanguage = "Polish";
            Assert.Equal("Ulepsz", ScriptLocalization.Gui.upgradeObject);
            Assert.Equal("Napraw", ScriptLocalization.Get("Gui/fixObject"));
        }

        [Fact]
        public void GameData_creates_its_defaults_lazily_and_a_null_set_gives_fresh_ones()
        {
            var data = new GameData();
            // A fresh GameData gives arrays of fixed sizes, checked in the order Module, Grave,
            // Capsule, Heater, Tree, Wastes.
            Assert.Equal(new[] { 3, 5, 2, 4, 7, 4 },
                new[] { data.Module.Length, data.Grave.Length, data.Capsule.Length, data.Heater.Length, data.Tree.Length, data.Wastes.Length });
            // The Cast to object lets arrays of different element types be joined into one
            // sequence, so a single check finds a null slot in any of them.
            Assert.DoesNotContain(null, data.Module.Concat(data.Capsule).Cast<object>().Concat(data.Grave).Concat(data.Heater).Concat(data.Tree).Concat(data.Wastes));
            // Two reads return the same instance, so the default is built once and then kept.
            Assert.Same(data.ElectroContainer, data.ElectroContainer);

            data.ElectroContainer.resourcesCount = 9;
            // Setting the property to null does not leave it null: the next read builds a fresh
            // default, so the 9 written before is gone and the count reads 0.
            data.ElectroContainer = null;
            Assert.Equal(0, data.ElectroContainer.resourcesCount);
            Assert.NotNull(data.WeatherStation);
            // The weather station default exists, but its forecast list stays null until something
            // fills it.
            Assert.Null(data.WeatherStation.forecast);
        }

        [Fact]
        public void A_save_round_trips_through_SaveManager_and_each_mode_keeps_its_own_file()
        {
            StartToMenu();
            // A Hard story game is created, its fields are changed in place through Data,
            // including a nested array element and the forecast list, and then SaveAndMenu writes
            // it.
            SaveManager.Instance.CreateNewGame(false, Difficulty.Level.Hard);
            Data.gameTime = 1500f;
            Data.Module[1].isBroken = true;
            Data.ElectroContainer.resourcesCount = 42;
            Data.WeatherStation.forecast = new List<Weather> { new Weather { Temperature = -33f, type = { WeatherType.Storm } } };
            SaveManager.Instance.SaveAndMenu();

            // Loading survival first shows that the story save did not reach the survival file:
            // with no survival save, the result is a new survival game at time 0 with no power.
            SaveManager.Instance.LoadGame(true);
            Assert.Equal((true, 0f, 0), (Data.survivalMode, Data.gameTime, Data.ElectroContainer.resourcesCount));
            SaveManager.Instance.LoadGame(false);
            Assert.Equal((false, Difficulty.Level.Hard, 1500f), (Data.survivalMode, Data.difficulty, Data.gameTime));
            Assert.Equal((true, 42), (Data.Module[1].isBroken, Data.ElectroContainer.resourcesCount));
            Assert.Equal(-33f, Data.WeatherStation.forecast.Single().Temperature);
            Assert.Equal(WeatherType.Storm, Data.WeatherStation.forecast[0].type.Single());
        }

        [Fact]
        public void An_unreadable_save_logs_an_error_and_gives_a_fresh_game_of_its_mode()
        {
            // The survival save file is overwritten with text that is not JSON, so the load cannot
            // parse it.
            File.WriteAllText(Path.Combine(DataPath, "survival_save.json"), "{ not json");
            SaveManager.Instance.LoadGame(true);
            Assert.True(Data.survivalMode);
            // The fallback is a new survival game, so its time is 0.
            Assert.Equal(0f, Data.gameTime);
            // The error line is this test's expected outcome; taken out of the log, it does not fail the test.
            Assert.Equal(1, Log.RemoveAll(line => line.StartsWith("Error:") && line.Contains("can't be read")));
        }

        [Fact]
        public void Survival_score_keeps_only_the_best_day()
        {
            SaveManager.Instance.SaveSurvival(5);
            // The lower count 2 does not replace the stored 5 under the SurvivalBestDays key.
            SaveManager.Instance.SaveSurvival(2);
            Assert.Equal(5, PlayerPrefs.GetInt("SurvivalBestDays"));
        }
    }
}
