/*
 * Checks the main-menu features: ads, power saving, volume, the side panel, controller navigation,
 * views and analytics. Most steps are typed host commands, and results are read from PlayerPrefs,
 * the log and the shown objects. Now reads AdsManager's own clock, so the cooldown times stored in
 * PlayerPrefs can be compared with it or set relative to it. The private helpers at the end read
 * the side panel, the current selection and the shown views. DragFrom and Push turn a start
 * position or a stick push into the command sequence a test needs.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs 9–15: ads, power saving, the side panel, controller navigation, views and analytics.</summary>
    public class MenuControlsTests : GameTest
    {
        /// <summary>
        /// The tests both read and set the stored ad times relative to this clock, so a cooldown
        /// can be ended on demand.
        /// </summary>
        static int Now => AdsManager.GetDatetime();

        [Fact]
        public void Ads_BannerAndInterstitialOnGameOver_BannerHiddenElsewhere()
        {
            StartToMenu();
            Do("scene Intro");
            // Intro shows no banner. The game-over scene shows the banner and logs a video
            // interstitial.
            Assert.False(UM_AdManager.IsBannerOnScreen(AdsManager.bannerId));
            Do("scene GameOver");
            Assert.True(UM_AdManager.IsBannerOnScreen(AdsManager.bannerId));
            Assert.True(Logged("[Unity Ads] show video"));
            Do("scene GameScene");
            Assert.False(UM_AdManager.IsBannerOnScreen(AdsManager.bannerId));
        }

        [Fact]
        public void Ads_InterstitialAtMostEvery200Seconds_NetworksAlternate()
        {
            StartToMenu();
            Do("scene GameOver");
            // The first interstitial goes to the Unity network and stores its next allowed time
            // about 200 s ahead. The range allows for seconds passing while the scene runs.
            Assert.Equal("unity", PlayerPrefs.GetString("lstad"));
            Assert.InRange(PlayerPrefs.GetInt(AdsManager.INTERSIATIAL_ADS_TIME_PREF) - Now, 190, 200);
            Do("scene GameOverSurvival");
            // A second game over inside the cooldown shows no second video.
            Assert.Single(Log, line => line.Contains("show video"));
            // Setting the stored time to now ends the cooldown. The next game over then uses the
            // other network and stores admob as the last one.
            PlayerPrefs.SetInt(AdsManager.INTERSIATIAL_ADS_TIME_PREF, Now);
            Do("scene GameOverSurvival");
            Assert.True(Logged("[Ads] interstitial shown and closed"));
            Assert.Equal("admob", PlayerPrefs.GetString("lstad"));
            PlayerPrefs.SetInt(AdsManager.INTERSIATIAL_ADS_TIME_PREF, Now);
            // With the cooldown cleared again, the networks alternate back to Unity, which gives a
            // second video line.
            Do("scene GameOver");
            Assert.Equal(2, Log.Count(line => line.Contains("show video")));
        }

        [Fact]
        public void Ads_RewardedVideoRewardsStartsItsCooldownAndAlternates()
        {
            StartToMenu();
            int rewards = 0;
            Action reward = () => rewards++;
            ApplicationEvents.OnVideoAdRewardPlayer += reward;
            try
            {
                // The reward is counted before ShowRewardedAd returns, and the rewarded cooldown
                // is stored about 60 s ahead.
                AdsManager.Instance.ShowRewardedAd();
                Assert.Equal(1, rewards);
                Assert.True(Logged("[Unity Ads] show rewardedVideo"));
                Assert.InRange(PlayerPrefs.GetInt(AdsManager.REWARDED_ADS_TIME_PREF) - Now, 50, 60);
                // A second call right away still rewards, this time through AdMob.
                AdsManager.Instance.ShowRewardedAd();
                Assert.Equal(2, rewards);
                Assert.True(Logged("[AdMob] rewarded video shown"));
            }
            finally
            {
                ApplicationEvents.OnVideoAdRewardPlayer -= reward;
            }
        }

        [Fact]
        public void Ads_WithAdsRemovedNoBannerAndNoInterstitial()
        {
            // IAPads is set before the menu starts, so ads are already marked as removed when the
            // menu loads.
            PlayerPrefs.SetInt("IAPads", 1);
            StartToMenu();
            Do("scene GameOver");
            Assert.Equal(0, AdsManager.bannerId);
            // The banner id stays 0, and the log has no banner for any other id, no video and no
            // interstitial.
            Assert.DoesNotContain(Log, line => line.Contains("[Ads] banner") && !line.Contains("banner 0"));
            Assert.DoesNotContain(Log, line => line.Contains("show video") || line.Contains("interstitial shown"));
        }

        [Fact]
        public void PowerSaving_TogglesRenderScaleSleepAndFramerate()
        {
            StartToMenu();
            Assert.Equal("powerSavingOff", SpriteOf("PowerSavingButton"));
            Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
            Assert.Equal(60, Application.targetFrameRate);
            // Turning power saving on halves the screen to 960x540, lets the screen sleep, drops
            // to 30 fps and selects resolution index 1. Turning it off restores 1920x1080.
            Do("click PowerSavingButton");
            Assert.Equal("powerSavingOn", SpriteOf("PowerSavingButton"));
            Assert.Equal((960, 540), (Screen.width, Screen.height));
            Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
            Assert.Equal(30, Application.targetFrameRate);
            Assert.Equal(1, PowerSaving.GetResolutionIndex());
            Do("click PowerSavingButton");
            Assert.Equal("powerSavingOff", SpriteOf("PowerSavingButton"));
            Assert.Equal((1920, 1080), (Screen.width, Screen.height));
        }

        [Fact]
        public void PowerSaving_StaysOnAcrossScenes_60FpsInTheGameOnly()
        {
            StartToMenu();
            Do("click PowerSavingButton");
            // The game scene runs at 60 fps even with power saving on. Back in the menu, 30 fps
            // and the half height return.
            Do("scene GameScene");
            Assert.Equal(60, Application.targetFrameRate);
            Do("scene MainMenuMobile");
            Do("wait 1");
            Assert.Equal(30, Application.targetFrameRate);
            Assert.Equal("powerSavingOn", SpriteOf("PowerSavingButton"));
            Assert.Equal(540, Screen.height);
        }

        [Fact]
        public void MobileVolume_MutesAndUnmutes()
        {
            StartToMenu();
            Assert.Equal("soundOn", SpriteOf("VolumeMobileButton"));
            // Muting stores 0 in the Volume pref. Unmuting stores 10 and restores full listener
            // volume.
            Do("click VolumeMobileButton");
            Assert.Equal("soundOff", SpriteOf("VolumeMobileButton"));
            Assert.Equal(0f, AudioListener.volume);
            Assert.Equal(0, PlayerPrefs.GetInt("Volume"));
            Do("click VolumeMobileButton");
            Assert.Equal("soundOn", SpriteOf("VolumeMobileButton"));
            Assert.Equal(1f, AudioListener.volume);
            Assert.Equal(10, PlayerPrefs.GetInt("Volume"));
        }

        [Fact]
        public void SidePanel_FastDragOpensIt_CloseMaskShutsIt()
        {
            StartToMenu();
            Assert.True(Shown("SideOpenButton"));
            Assert.False(Shown("SideCloseMask"));
            // One fast drag of -100 px opens the panel fully at position 1, hides the open button
            // and shows the close mask.
            Do("drag SidePanel -100 0");
            Do("wait 0.5");
            Assert.Equal(1f, Panel().horizontalNormalizedPosition);
            Assert.True(MenuManager.Instance.show);
            Assert.False(Shown("SideOpenButton"));
            Assert.True(Shown("SideCloseMask"));
            Do("click SideCloseMask");
            Do("wait 0.5");
            Assert.Equal(0f, Panel().horizontalNormalizedPosition);
            Assert.True(Shown("SideOpenButton"));
        }

        [Fact]
        public void SidePanel_SlowDragDocksByPosition_FastDragBySpeed()
        {
            StartToMenu();
            // Under 55 px/s the nearer side wins; faster, the direction does.
            Assert.Equal(1f, DragFrom(0.6f, 0.5f));
            Assert.Equal(0f, DragFrom(0.4f, -0.5f));
            // From 0.9, a fast positive drag docks at 0, away from the nearer side. From 0.1, a
            // fast negative drag docks at 1.
            Assert.Equal(0f, DragFrom(0.9f, 5f));
            Assert.Equal(1f, DragFrom(0.1f, -5f));
        }

        [Fact]
        public void Controls_FocusComesBack_CancelCloses_SidewaysPushStepsOnce()
        {
            StartToMenu();
            // A vertical push and release brings focus back to the first menu button. Submit then
            // opens the new-game view with Easy focused, and cancel closes it.
            Do("axis UIVertical -1");
            Do("axis UIVertical 0");
            Assert.Same(Find("StoryButton"), Selected());
            Do("button UISubmit");
            Assert.Same(Find("EasyButton"), Selected());
            Do("button UICancel");
            Assert.False(Shown("NewGameView"));
            Do("select OptionsButton");
            Do("button UISubmit");
            Assert.Same(Find("LanguageOption"), Selected());
            // A right push on the language option steps to Polish.
            Push(1f, 0f);
            Assert.Equal("Polski", TextOf("LanguageValue"));
            Do("select VolumeOption");
            // Held: one step until the stick is back at the centre.
            Do("axis UIHorizontal -1");
            Do("wait 0.5");
            // Held for half a second, the left push lowers the volume from 10 to 9 only once.
            Assert.Equal(9, AppConfig.Instance.GetVolume());
            Do("axis UIHorizontal 0");
            Push(-1f, 0f);
            Assert.Equal(8, AppConfig.Instance.GetVolume());
            Do("button UICancel");
            Assert.False(Shown("OptionsView"));
        }

        [Fact]
        public void Controls_SidewaysPushSkipsBackRowAndMostlyVerticalPushes_CancelLeavesOtherViews()
        {
            StartToMenu();
            Do("select OptionsButton");
            Do("button UISubmit");
            Do("select VolumeOption");
            // A push with a vertical part of 0.5 leaves the volume at 10, while a purely sideways
            // push on the same option lowers it to 9.
            Push(1f, 0.5f);
            Assert.Equal(10, AppConfig.Instance.GetVolume());
            Do("select BackOption");
            // A sideways push on the back row does not leave the options view.
            Push(1f, 0f);
            Assert.True(Shown("OptionsView"));
            Do("select VolumeOption");
            Push(-1f, 0f);
            Assert.Equal(9, AppConfig.Instance.GetVolume());
            // Cancel closes the options view, but in the reset-progress view it leaves that view
            // shown.
            Do("button UICancel");
            Do("click ResetProgressButton");
            Do("button UICancel");
            Assert.True(Shown("ResetProgressView"));
        }

        [Fact]
        public void Controls_GamepadRegainSelectsTheFirstOption_HoverHandsOverToTheMouse()
        {
            StartToMenu();
            Do("click OptionsButton");
            Do("select NotificationsOption");
            // A gamepad press after mouse use turns gamepad input back on and selects the first
            // option, not the one selected before.
            Do("button UIDown");
            Assert.True(GamepadCursorController.GamepadInput);
            Assert.Same(Find("LanguageOption"), Selected());
            // Hovering clears the selection, shows the hovered option's controls and hands input
            // back to the mouse.
            Do("hover VolumeOption");
            Assert.Null(Selected());
            Assert.True(Shown("VolumeControls"));
            Assert.False(GamepadCursorController.GamepadInput);
        }

        [Fact]
        public void Controls_SelectingThePopupOrItsButtonKeepsItOpen()
        {
            SaveManager.Instance.CreateNewGame(false, Difficulty.Level.Easy);
            StartToMenu();
            Do("click StoryButton");
            Do("wait 1");
            Do("click ZoomButton");
            Do("wait 2");
            Do("hover Electro");
            Do("select ElectroButton");
            // While the upgrade button is selected the cost text shows. Selecting the canvas
            // itself hides it.
            Assert.True(Find("ElectroCost").GetComponent<TextMeshProUGUI>().enabled);
            Do("select ElectroCanvas");
            Assert.False(Find("ElectroCost").GetComponent<TextMeshProUGUI>().enabled);
            // Leaving the building keeps the popup open while something in it is selected.
            // Clearing the selection closes it within a frame.
            Do("leave Electro");
            Assert.True(Shown("ElectroCanvas"));
            EventSystem.current.SetSelectedGameObject(null);
            Do("wait 0.1");
            Assert.False(Shown("ElectroCanvas"));
        }

        [Fact]
        public void Views_EachShowsOnlyForItsViewType_WheelFollowsLoading()
        {
            StartToMenu();
            // Views lists the shown views in a fixed order, so an empty string means no view is
            // shown.
            Assert.Equal("", Views());
            Do("click StoryButton");
            Assert.Equal("MaskView NewGameView", Views());
            Do("click NoButton");
            Assert.Equal("", Views());
            Do("click HelpButton");
            Assert.Equal("HelpView", Views());
            Do("click HelpClose");
            Assert.Equal("", Views());
            Do("click OptionsButton");
            Assert.Equal("MaskView OptionsView", Views());
            Do("click BackOption");
            Do("click ResetProgressButton");
            Assert.Equal("ResetProgressView", Views());
            // Nothing in the menu asks for the story-locked view or raises the loading events.
            ApplicationEvents.OnChangeView(ViewList.ViewType.StoryLockedView);
            Assert.Equal("StoryLockedView", Views());
            Do("click StoryLockedClose");
            Assert.Equal("", Views());
            // The loading wheel shows only between the start and end events.
            Assert.False(Shown("WheelLoader"));
            ApplicationEvents.OnLoadingStart();
            Assert.True(Shown("WheelLoader"));
            ApplicationEvents.OnLoadingEnd();
            Assert.False(Shown("WheelLoader"));
        }

        [Fact]
        public void Analytics_SendsGameStarts_CountsGamesAndReportsOnceADay()
        {
            StartToMenu();
            Do("click StoryButton");
            Assert.True(Logged("[Analytics] game_started_story"));
            // Nothing calls the daily count yet: three finished games, the first opens the day.
            for (int i = 0; i < 3; i++)
            {
                // Three calls in one day: the first sends the day's report with a count of 0, and
                // the counter reaches 3.
                GameAnalytics.Instance.ReportDailyGameCount();
            }
            Assert.Single(Log, line => line.Contains("daily_game_finished daily_games=0"));
            Assert.Equal(3, PlayerPrefs.GetInt("dcnt"));
            // Setting dtime to more than a day (86401 s) before now makes the next call report the
            // 3 games and restart the counter at 1.
            PlayerPrefs.SetInt("dtime", Now - 86401);
            GameAnalytics.Instance.ReportDailyGameCount();
            Assert.True(Logged("[Analytics] daily_game_finished daily_games=3"));
            Assert.Equal(1, PlayerPrefs.GetInt("dcnt"));
        }

        string SpriteOf(string name)
        {
            return Find(name).GetComponent<Image>().sprite.name;
        }

        static GameObject Selected()
        {
            return EventSystem.current.currentSelectedGameObject;
        }

        ScrollRect Panel()
        {
            return Find("SidePanel").GetComponent<ScrollRect>();
        }

        /// <summary>A drag of `delta` px in one frame from `position` (where a slower drag left the panel); where it docks.</summary>
        float DragFrom(float position, float delta)
        {
            Panel().horizontalNormalizedPosition = position;
            // Invariant formatting keeps the dot in a value such as 0.5 whatever the current
            // culture, so the command reads the number as meant.
            Do(FormattableString.Invariant($"drag SidePanel {delta} 0"));
            // The one-second wait lets the panel finish docking before its position is read.
            Do("wait 1");
            return Panel().horizontalNormalizedPosition;
        }

        /// <summary>The stick pushed (vertical first), then back to the centre.</summary>
        void Push(float horizontal, float vertical)
        {
            // Vertical is set first and released last, so the sideways push is seen together with
            // its vertical part.
            Do("axis UIVertical " + vertical.ToString(System.Globalization.CultureInfo.InvariantCulture));
            Do("axis UIHorizontal " + horizontal);
            Do("axis UIHorizontal 0");
            Do("axis UIVertical 0");
        }

        string Views()
        {
            // MaskView counts as a view, so a view opened over the mask reports both names.
            var views = new[] { "MaskView", "NewGameView", "OptionsView", "StoryLockedView", "HelpView", "ResetProgressView" };
            return string.Join(" ", views.Where(Shown));
        }
    }
}
