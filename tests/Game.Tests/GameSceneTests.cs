/*
 * Drives the game scene through typed host commands, as a player would, and checks the camera,
 * building popups, pause, tutorial, revive and debug overlays. OpenGame starts at the splash.
 * EnterGame makes the menu clicks. Reload applies an optional change to the current save and then
 * reloads GameScene, so a test can set power, broken parts or levels before the scene reads them.
 * Most checks go through Find and Shown, which see only active objects, or through the game's
 * static singletons. The shortcut properties read their source on each use, so they follow the
 * save and the managers after every reload.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static TutorialManager.Step;

namespace Game.Tests
{
    /// <summary>
    /// Jobs 16–21 in "GameScene", reached as a user does: the menu, Story, Medium, "Intro", then the
    /// game scene. A test's setup changes the save before the scene loads, as a loaded save would.
    /// </summary>
    public class GameSceneTests : GameTest
    {
        static GameData Data => SaveManager.Instance.SaveData.gameData;
        static int Power => GameManager.ElectroContainer.ResourcesCount;
        static AudioSource WrongSound => AudioManager.Instance.ui_buttonWrong;
        static float NormalSpeed => TimeSettings.NormalGameSpeed;

        void OpenGame(Action<GameData> setup = null)
        {
            StartToMenu();
            EnterGame(setup);
        }

        void EnterGame(Action<GameData> setup = null)
        {
            Do("click StoryButton");
            Do("click MediumButton");
            Do("wait 1");
            // The setup runs after the menu clicks have made the new story save and before the
            // game scene loads, so the scene starts from the changed values.
            Reload(setup);
        }

        void Reload(Action<GameData> setup = null)
        {
            // The delegate gets the current save's GameData object, and the scene load right after
            // it reads whatever the delegate changed.
            setup?.Invoke(Data);
            Do("scene GameScene");
            // Half a second of run time lets the scene's start-up code finish before a test checks
            // anything.
            Do("wait 0.5");
        }

        void ZoomIn()
        {
            Do("click ZoomButton");
            // The 1.5 s wait matches the wait after which the zoom test finds the zoom-in fully
            // applied.
            Do("wait 1.5");
        }

        /// <summary>
        /// These helpers go through Find, so asking about an inactive object throws with its name
        /// instead of returning a default value.
        /// </summary>
        float Alpha(string name) => Find(name).GetComponent<SpriteRenderer>().color.a;
        bool MaskOn(string name) => Find(name).GetComponent<SpriteMask>().enabled;
        string SpriteOf(string name) => Find(name).GetComponent<Image>().sprite.name;
        float CameraX => Find("CameraRig").transform.position.x;
        /// <summary>
        /// Get searches Engine.Objects with no activity filter and returns the first component of
        /// type T it meets. First throws if no object carries one.
        /// </summary>
        static T Get<T>() where T : Component => Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);

        /// <summary>
        /// Unlike Find, this collects every active object with the name, in Engine.Objects order,
        /// so repeated clones such as forecast day slots or log lines come back as one array.
        /// </summary>
        static string[] ShownTexts(string name, Func<GameObject, string> text) =>
            Engine.Objects.Where(o => o.activeInHierarchy && o.name == name).Select(text).ToArray();

        static string[] DayTemperatures() => ShownTexts("Temperature", o => o.GetComponent<TextMeshProUGUI>().text);

        // Job 16
        [Fact]
        public void Camera_starts_zoomed_out_and_the_zoom_button_zooms_in_and_out_with_fades_masks_and_sounds()
        {
            OpenGame();
            // A fresh load starts zoomed out.
            Assert.False(GameCamera.Instance.IsZoomIn);
            Do("click ZoomButton");
            // The sound is checked right after the click, before the transition wait, because it
            // starts on the click.
            Assert.True(AudioManager.Instance.ui_ZoomIn.isPlaying);
            Do("wait 1.5");
            // After the transition, the camera size and the shake root's height match the camera's
            // zoom-in values, and the next line checks that the roof has faded out, the interior
            // has faded in and the fog mask is on.
            Assert.Equal((GameCamera.Instance.camSizeZoomIn, GameCamera.Instance.camZoomInPosYmobile), (Camera.main.orthographicSize, Find("ShakeRoot").transform.position.y));
            Assert.Equal((0f, 1f, true), (Alpha("Roof"), Alpha("Interior"), MaskOn("FogMask")));
            // The button sprite names the action the next click will take, so when zoomed in it
            // shows ZoomOut.
            Assert.Equal("ZoomOut", SpriteOf("ZoomButton"));

            Do("click ZoomButton");
            Assert.True(AudioManager.Instance.ui_ZoomOut.isPlaying);
            Do("wait 1.5");
            Assert.Equal(GameCamera.Instance.camSizeZoomOut, Camera.main.orthographicSize);
            Assert.Equal((1f, 0f, false), (Alpha("Roof"), Alpha("Interior"), MaskOn("FogMask")));
            Assert.Equal("ZoomIn", SpriteOf("ZoomButton"));
        }

        [Fact]
        public void Zoom_axis_acts_past_its_dead_zone_and_each_zoom_raises_its_event_once()
        {
            int zoomIns = 0, zoomOuts = 0;
            Action onIn = () => zoomIns++, onOut = () => zoomOuts++;
            ApplicationEvents.OnZoomIn += onIn;
            ApplicationEvents.OnZoomOut += onOut;
            try
            {
                // The load's forced zoom-out raises OnZoomOut alone.
                OpenGame();
                Assert.Equal((0, 1), (zoomIns, zoomOuts));
                // A value of 0.4 lies inside the dead zone and raises nothing. The values 1 and -1
                // then zoom in and out, each adding exactly one event.
                Do("axis CameraZoom 0.4");
                Do("wait 0.5");
                Assert.Equal((0, 1), (zoomIns, zoomOuts));
                Do("axis CameraZoom 1");
                Do("wait 0.5");
                Assert.Equal((1, 1), (zoomIns, zoomOuts));
                Do("axis CameraZoom -1");
                Do("wait 0.5");
                Assert.Equal((1, 2), (zoomIns, zoomOuts));
            }
            finally
            {
                // ApplicationEvents is static, so the handlers are removed in finally; otherwise
                // they would stay attached into later tests, including after a failed assert.
                ApplicationEvents.OnZoomIn -= onIn;
                ApplicationEvents.OnZoomOut -= onOut;
            }
        }

        [Fact]
        public void Powerplant_parts_follow_the_zoom_only_once_the_battery_is_unlocked()
        {
            OpenGame();
            ZoomIn();
            // Without the battery unlocked, the powerplant stays closed after zooming in: roof
            // shown, interior hidden, mask off.
            Assert.Equal((1f, 0f, false), (Alpha("PowerplantRoof"), Alpha("PowerplantInterior"), MaskOn("PowerplantFogMask")));

            // Reload sets the flag in the save and loads the scene again. After that, the
            // powerplant parts follow the zoom the way the main building does.
            Reload(d => d.BatteryContainer.isUnlocked = true);
            ZoomIn();
            Assert.Equal((0f, 1f, true), (Alpha("PowerplantRoof"), Alpha("PowerplantInterior"), MaskOn("PowerplantFogMask")));
        }

        [Fact]
        public void Camera_x_is_saved_on_OnSave_and_restored_on_the_next_load()
        {
            OpenGame();
            // Moving at speed 6 for one second and then stopping leaves x near 6. The range allows
            // for frame timing at the start and the stop.
            GameCamera.Instance.MoveWithSpeed(6f);
            Do("wait 1");
            GameCamera.Instance.MoveWithSpeed(0f);
            float x = CameraX;
            Assert.InRange(x, 5f, 7f);

            // OnSave is raised directly, and the camera's response is to write its x into camPosX.
            ApplicationEvents.OnSave();
            Assert.Equal(x, Data.camPosX);
            // Reload with no setup loads the scene from the same save, so the camera starts at the
            // saved x.
            Reload();
            Assert.Equal(x, CameraX);
        }

        [Fact]
        public void Tapping_a_building_zoomed_out_zooms_in_moves_there_in_time_and_opens_its_popup()
        {
            OpenGame();
            // Zoomed out, a focus move only records its target.
            GameCamera.Instance.MoveToFocus(10f);
            Do("wait 0.5");
            Assert.Equal(0f, CameraX);

            // Clicking the zoomed-out tile of the building zooms in and moves the camera to x =
            // -24.
            Do("click ElectroZoomOut");
            // 24 units at speed 10 would take 2.4 s: the speed is raised to arrive within 1.5 s.
            Do("wait 1.6");
            Assert.True(GameCamera.Instance.IsZoomIn);
            // The last argument compares to three decimal places, which allows for the float step
            // of the raised move speed.
            Assert.Equal(-24f, CameraX, 3);
            Assert.True(Shown("ElectroCanvas"));
        }

        [Fact]
        public void Quake_shakes_the_camera_while_the_game_runs_and_blinks_the_red_monitors_until_it_ends()
        {
            OpenGame();
            var shakeRoot = Find("ShakeRoot").transform;
            // Starting the quake tilts the shake root within a tenth of a second. The first red
            // monitor comes on only later, some time before 0.6 s.
            GameCamera.Instance.HandleShakeCamera(true);
            Do("wait 0.1");
            Assert.NotEqual(Quaternion.identity, shakeRoot.localRotation);
            Assert.False(Shown("RedMonitor1"));
            Do("wait 0.5");
            Assert.True(Shown("RedMonitor1"));

            // Opening the pause menu puts the rotation back to identity at once, so the shake runs
            // only while the game runs.
            Do("click PauseButton");
            Assert.Equal(Quaternion.identity, shakeRoot.localRotation);
            Do("click Continue");
            // After the quake ends, the rotation stays at identity and both red monitors are left
            // on.
            GameCamera.Instance.HandleShakeCamera(false);
            Do("wait 0.6");
            Assert.Equal(Quaternion.identity, shakeRoot.localRotation);
            Assert.True(Shown("RedMonitor1") && Shown("RedMonitor2"));
        }

        // Job 17
        [Fact]
        public void Building_popup_shows_hint_and_stock_and_an_upgrade_paid_with_power_raises_the_level()
        {
            // Power 30 pays for one 15-cost upgrade. The wood store starts at level 2, which the
            // end of the test uses as its top level.
            OpenGame(d => { d.ElectroContainer.resourcesCount = 30; d.WoodContainer.currentLevel = 2; });
            ZoomIn();
            Do("hover Food");
            Assert.Equal("Food store: keeps the crew fed", TextOf("HintText"));
            // The food store holds 20 at level 0. After the upgrade, the same label reads 0/40.
            Assert.Equal("0/20", TextOf("FoodCount"));

            Do("click FoodButton");
            // The cost is taken on the click, before the upgrade has finished: 30 - 15 = 15.
            Assert.Equal(15, Power);
            Do("wait 2");
            // Two seconds in, the progress bar is roughly half full, and the following two seconds
            // complete the upgrade and raise the level to 1.
            Assert.InRange(Find("FoodProgress").GetComponent<Image>().fillAmount, 0.4f, 0.7f);
            Do("wait 2");
            Assert.Equal(1, GameManager.FoodContainer.CurrentLevel);
            Assert.Equal("0/40", TextOf("FoodCount"));

            // At max level no upgrade cost comes up.
            Do("leave FoodButton");
            Do("leave Food");
            Do("hover Wood");
            Do("wait 1.5");
            Assert.Equal("Wood store: fuel for the furnace", TextOf("HintText"));
        }

        [Fact]
        public void Upgrade_with_too_little_power_or_while_one_runs_plays_the_wrong_sound_and_changes_nothing()
        {
            // Power 20 pays for one 15-cost upgrade and leaves 5, too little for a second one.
            OpenGame(d => d.ElectroContainer.resourcesCount = 20);
            ZoomIn();
            Do("hover Food");
            Do("click FoodButton");
            Assert.False(WrongSound.isPlaying);
            // A second click on the same store while its upgrade runs plays the wrong sound and
            // takes no power, so 5 remains.
            Do("click FoodButton");
            Assert.True(WrongSound.isPlaying);
            Assert.Equal(5, Power);

            Do("leave FoodButton");
            Do("wait 2");
            Do("hover Electro");
            // With 5 power the electro upgrade cannot be paid, so the click is refused with the
            // wrong sound, and the level and the upgrading flag stay as they were.
            Do("click ElectroButton");
            Assert.True(WrongSound.isPlaying);
            Assert.Equal((5, 0, false), (Power, GameManager.ElectroContainer.CurrentLevel, GameManager.ElectroContainer.isUpgrading));
        }

        [Fact]
        public void Repair_takes_its_cost_and_mends_food_furnace_weather_station_and_module()
        {
            OpenGame(d =>
            {
                d.ElectroContainer.resourcesCount = 100;
                // The chained assignment sets all four broken flags to true in one statement.
                d.FoodContainer.isBroken = d.WoodContainer.isBroken = d.WeatherStation.isBroken = d.Module[0].isBroken = true;
            });
            ZoomIn();
            foreach (string building in new[] { "Food", "Furnace", "WeatherStation", "ModuleLeftEngine" })
            {
                Do("hover " + building);
                Do("click " + building + "Button");
                Do("leave " + building + "Button");
            }
            // Each repair is paid on its click, in loop order: 10 each for food, furnace and
            // weather station, and 15 for the module, leaving 55 of 100.
            Assert.Equal(100 - 10 - 10 - 10 - 15, Power);
            Do("wait 3");
            // After the 3 s repair wait, the flags are read from the save data itself, not from
            // the scene objects.
            Assert.Equal((false, false, false, false), (Data.FoodContainer.isBroken, Data.WoodContainer.isBroken, Data.WeatherStation.isBroken, Data.Module[0].isBroken));
        }

        [Fact]
        public void Weather_station_shows_a_day_more_per_level_and_no_data_without_power_or_broken()
        {
            // At level 2 the station shows today plus two more days, and power 5 keeps it running.
            OpenGame(d => { d.ElectroContainer.resourcesCount = 5; d.WeatherStation.currentLevel = 2; });
            ZoomIn();
            Do("hover WeatherStation");
            var forecast = GameManager.WeatherStation.Forecast;
            // The int cast cuts each temperature to whole degrees before the °C suffix is added.
            Assert.Equal((int)forecast[0].Temperature + "°C", TextOf("WeatherStationToday"));
            Assert.Equal(new[] { (int)forecast[1].Temperature + "°C", (int)forecast[2].Temperature + "°C" }, DayTemperatures());

            // Each case, no power or a broken station, is applied through a reload. Each must
            // blank every day to --°C and replace today's icon with the no-data sprite.
            foreach (Action<GameData> noData in new Action<GameData>[] { d => d.ElectroContainer.resourcesCount = 0, d => d.WeatherStation.isBroken = true })
            {
                Reload(noData);
                ZoomIn();
                Do("hover WeatherStation");
                Assert.Equal("--°C", TextOf("WeatherStationToday"));
                Assert.Equal(new[] { "--°C", "--°C" }, DayTemperatures());
                Assert.Equal("TemperatureNoData", SpriteOf("WeatherStationTodayIcon"));
            }
        }

        [Fact]
        public void Popups_open_only_zoomed_in_close_on_leave_or_zoom_out_and_show_burn_time_and_the_no_power_light()
        {
            // Three wood units show as 3.0h of burn time in the furnace popup.
            OpenGame(d => d.WoodContainer.resourcesCount = 3);
            // While zoomed out, hovering the radio does not open its popup.
            Do("hover Radio");
            Assert.False(Shown("RadioCanvas"));
            ZoomIn();
            Do("hover Radio");
            Assert.True(Shown("RadioCanvas"));
            Do("leave Radio");
            Assert.False(Shown("RadioCanvas"));
            Do("hover Furnace");
            Assert.Equal("3.0h", TextOf("FurnaceCount"));
            Do("leave Furnace");

            Do("hover Food");
            // Setting the shared no-power light to state 1 shows the NoEnergy1 sprite in the open
            // food popup one frame later.
            ObjectLightNoPowerSynchro.Instance.SetPowerAnimLightState(1);
            Do("wait 0.1");
            Assert.Equal("NoEnergy1", SpriteOf("FoodNoEnergy"));
            // Zooming out closes the open popup without a leave command.
            Do("click ZoomButton");
            Assert.False(Shown("FoodCanvas"));
        }

        // Job 18
        [Fact]
        public void Pause_menu_stops_the_clock_continue_resumes_and_back_to_menu_returns()
        {
            OpenGame();
            Do("click PauseButton");
            Assert.True(Shown("ExitGameView") && GameManager.IsPauseMenuActive);
            // While paused, the game time does not move across a full second of run time.
            float time = Data.gameTime;
            Do("wait 1");
            Assert.Equal(time, Data.gameTime);

            Do("click Continue");
            Assert.False(Shown("ExitGameView") || GameManager.IsPauseMenuActive);
            // Continue restores the normal speed taken from the settings asset.
            Assert.Equal(NormalSpeed, GameManager.GameSpeed);

            Do("click PauseButton");
            Do("click BackToMenu");
            Do("wait 1.5");
            Assert.Equal("MainMenuMobile", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void Pause_menu_ignores_zoom_input_and_reopening_or_its_shop_keeps_the_game_paused()
        {
            OpenGame();
            Do("click PauseButton");
            // A zoom push while paused does not zoom in. The axis is released afterwards so it
            // cannot act once the menu closes.
            Do("axis CameraZoom 1");
            Do("wait 0.2");
            Assert.False(GameCamera.Instance.IsZoomIn);
            Do("axis CameraZoom 0");
            // Clicking pause again while the menu is open keeps the speed at 0 rather than
            // resuming.
            Do("click PauseButton");
            Assert.Equal(0f, GameManager.GameSpeed);

            // The shop replaces the pause view and the game stays paused. Leaving the shop resumes
            // at normal speed.
            Do("click Shop");
            Assert.True(Shown("ShopView") && !Shown("ExitGameView"));
            Assert.Equal(0f, GameManager.GameSpeed);
            Do("click ShopBack");
            Assert.False(Shown("ShopView"));
            Assert.Equal(NormalSpeed, GameManager.GameSpeed);
        }

        [Fact]
        public void Save_and_menu_writes_the_save_of_its_mode_and_the_survival_score()
        {
            OpenGame();
            Do("click PauseButton");
            float storyTime = Data.gameTime;
            Do("click SaveAndMenu");
            Do("wait 3");
            Assert.Equal("MainMenuMobile", SceneManager.GetActiveScene().name);
            // Saving a story game writes neither a survival save nor the best-days key.
            Assert.False(SaveManager.Instance.IsSurvivalGameSaved() || PlayerPrefs.HasKey("SurvivalBestDays"));
            SaveManager.Instance.LoadGame(false);
            // Some game time must have passed, so the equality shows the saved time rather than a
            // fresh game's 0.
            Assert.True(storyTime > 0f);
            Assert.Equal(storyTime, Data.gameTime);

            Do("click SurvivalButton");
            Do("wait 1");
            // 4380 game-time units are three days of 1440 plus 60 more, so saving this survival
            // game records 3 best days.
            Reload(d => d.gameTime = 3 * 24 * 60 + 60);
            Do("click PauseButton");
            Do("click SaveAndMenu");
            Do("wait 1.5");
            Assert.Equal(3, PlayerPrefs.GetInt("SurvivalBestDays"));
            SaveManager.Instance.LoadGame(true);
            Assert.True(Data.survivalMode && Data.gameTime > 3 * 24 * 60);
            // The earlier story save is untouched by the survival save.
            SaveManager.Instance.LoadGame(false);
            Assert.Equal(storyTime, Data.gameTime);
        }

        // Job 19
        [Fact]
        public void Tutorial_popup_blocks_input_shows_paging_and_close_resumes_the_game()
        {
            OpenGame();
            // The game is paused first because closing the tutorial is what resumes it.
            GameUiView.Instance.PauseGame();
            // ShowPopup is called on the popup found by type. The Navigation step shows the paging
            // arrows and the page index.
            Get<TutorialPopup>().ShowPopup(Navigation);
            Assert.True(GameManager.IsPauseMenuActive);
            Assert.True(Shown("TutorialLeft") && Shown("TutorialRight") && Shown("TutorialIndex"));

            Do("click TutorialClose");
            // Closing hides the popup, clears the pause flag and brings back normal speed.
            Assert.False(Shown("TutorialPopup") || GameManager.IsPauseMenuActive);
            Assert.Equal(NormalSpeed, GameManager.GameSpeed);
        }

        [Fact]
        public void Single_page_tutorial_steps_hide_paging_and_closing_leaves_a_running_game_running()
        {
            OpenGame();
            var popup = Get<TutorialPopup>();
            // Each listed step hides the paging controls. Closing the popups from a running game
            // leaves its speed unchanged.
            foreach (var step in new[] { BadCondition, PowerplantBroken, ObjectBroken, Upgrade, ColdInside })
            {
                popup.ShowPopup(step);
                Assert.False(Shown("TutorialLeft") || Shown("TutorialRight") || Shown("TutorialIndex"));
                Do("click TutorialClose");
            }
            Assert.Equal(NormalSpeed, GameManager.GameSpeed);
        }

        // Job 20
        [Fact]
        public void Revive_popup_pauses_shows_diamonds_and_buying_with_five_revives_the_player()
        {
            // The diamond count is set in the setup so that it is in place before the scene loads.
            OpenGame(_ => IAPManager.Instance.diamondsNumber = 7);
            var player = Find("Player").GetComponent<Player>();
            player.isDead = true;
            // Raising the event with the dead player opens the popup and pauses the game.
            ApplicationEvents.OnRevivePopupShow(player);
            Assert.Equal(0f, GameManager.GameSpeed);
            Assert.Equal("7", TextOf("ReviveDiamonds"));

            // Buying takes 5 of the 7 diamonds, revives the player, closes the popup, shows the
            // purchase sprite and resumes the game.
            Do("click BuyRevive");
            Assert.False(player.isDead || Shown("RevivePopup"));
            Assert.Equal(2, IAPManager.Instance.diamondsNumber);
            Assert.Equal("reviveSprite", SpriteOf("PurchasedItem"));
            Assert.Equal(NormalSpeed, GameManager.GameSpeed);
        }

        [Fact]
        public void Revive_with_fewer_than_five_diamonds_opens_the_shop_and_keeps_the_game_paused()
        {
            OpenGame(_ => IAPManager.Instance.diamondsNumber = 4);
            var player = Find("Player").GetComponent<Player>();
            player.isDead = true;
            ApplicationEvents.OnRevivePopupShow(player);
            // With only 4 diamonds, buying opens the shop instead: the player stays dead, no
            // diamonds are taken and the game stays paused.
            Do("click BuyRevive");
            Assert.True(player.isDead && Shown("ShopView"));
            Assert.Equal(4, IAPManager.Instance.diamondsNumber);
            Assert.Equal(0f, GameManager.GameSpeed);
        }

        // Job 21
        [Fact]
        public void Debug_overlays_show_resolutions_screen_frame_time_and_the_on_screen_log()
        {
            StartToMenu();
            // The menu's debug texts report the host's 1920x1080 screen.
            Assert.Contains("res 1920x1080", Find("ResTest").GetComponent<Text>().text);
            Assert.StartsWith("Screen 1920x1080 Safe ", Find("DebugText").GetComponent<Text>().text);

            EnterGame();
            Do("wait 1");
            // The frame-time text is drawn as a GUI label, not as an object, so it is read from
            // Engine.GuiLabels. 16.7 ms is one frame at 60 fps.
            Assert.Contains("16.7 ms (60 fps)", Engine.GuiLabels);
            ScreenLogger.Log("hello", ScreenLogger.Level.Info);
            Do("wait 0.1");
            // Single also fails if more than one log line is active, so the one Info message gives
            // exactly one shown line.
            var line = Engine.Objects.Single(o => o.activeInHierarchy && o.name == "LogLine(Clone)").GetComponent<Text>();
            // An Info message is tagged [I], followed by its stack, and colored green.
            Assert.StartsWith("[I] hello | Stack:", line.text);
            Assert.Equal(Color.green, line.color);
        }

        [Fact]
        public void Screen_logger_keeps_the_last_25_lines()
        {
            OpenGame();
            for (int i = 1; i <= 30; i++)
            {
                ScreenLogger.Log("line " + i, ScreenLogger.Level.Warning);
            }
            Do("wait 0.1");
            var lines = ShownTexts("LogLine(Clone)", o => o.GetComponent<Text>().text);
            Assert.Equal(25, lines.Length);
            Assert.StartsWith("[W] line 6 ", lines[0]);
            Assert.StartsWith("[W] line 30 ", lines[24]);
        }
    }
}
