/*
 * Drives the splash and the mobile main menu through text commands passed to Do, then checks scene
 * names, shown objects, label texts, log lines, PlayerPrefs keys and manager state. Most tests
 * reach the menu through StartToMenu. Several tests call NewRun and StartToMenu a second time to
 * show that saves and options carry into a fresh run. The reward tests steer which popup appears
 * by writing timestamps relative to Now into PlayerPrefs before the menu loads, so those writes
 * must come before the scene load. The private helpers at the end wrap repeated command pairs and
 * lookups.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs 1–8: the start and the main menu, from the splash on, as a user types them.</summary>
    public class MenuTests : GameTest
    {
        /// <summary>
        /// PlayerPrefs key whose presence the reset tests check: a story reset answered Yes removes
        /// it, and an answer of No leaves it.
        /// </summary>
        const string TutorialKey = "Tutorial_Navigation";

        /// <summary>
        /// Evaluated on every access, so each comparison uses the time at that moment; the offsets
        /// used against it (3600, 64800, 93600, 259200) are seconds, as 93600 = 26 × 3600 in the
        /// play-for-free test shows.
        /// </summary>
        static int Now => AdsManager.GetDatetime();

        [Fact]
        public void Start_SplashPlaysItsSoundsThenOpensTheMobileMenu()
        {
            Do("scene Splash");
            // After 1.2 seconds on the splash, both the menu music and the glitch sound must
            // already be playing.
            Do("wait 1.2");
            Assert.True(Find("music_menu").GetComponent<AudioSource>().isPlaying);
            Assert.True(Find("ui_SplashGlitch").GetComponent<AudioSource>().isPlaying);
            // Played again while fading out, music and loops keep playing.
            var music = Find("music_menu").GetComponent<AudioSource>();
            AudioManager.Instance.StopMusic();
            AudioManager.Instance.PlayMusic(music);
            // The handle returned by PlayLoop goes straight to StopLoop, so the loop is stopped
            // through the call that started it and then started again.
            AudioManager.Instance.StopLoop(AudioManager.Instance.game_wind, AudioManager.Instance.PlayLoop(AudioManager.Instance.game_wind));
            AudioManager.Instance.PlayLoop(AudioManager.Instance.game_wind);
            Do("wait 1");
            // A volume of 1 on both sources shows that playing again cancelled the fade-out the
            // stop had begun.
            Assert.Equal((true, 1f, true, 1f), (music.isPlaying, music.volume, AudioManager.Instance.game_wind.isPlaying, AudioManager.Instance.game_wind.volume));
            // The seven seconds added here bring the total to 1.2 + 1 + 7 = 9.2 seconds after the
            // splash began, which is enough for the hand-over to the mobile menu.
            Do("wait 7");
            Assert.Equal("MainMenuMobile", SceneManager.GetActiveScene().name);
            Assert.All(new[] { "AudioManager", "SceneLoader", "AdsManager", "IAPManager", "FramerateLimiter" }, name => Assert.True(Shown(name)));
            Assert.True(MobileMenuShow.menuVisible);
        }

        [Fact]
        public void Start_AgainKeepsOneOfEachPersistentManager()
        {
            StartToMenu();
            Do("scene Splash");
            // A second pass through the splash must not leave extra copies of these managers:
            // FindObjectsOfType has to return exactly one of each.
            Do("wait 8");
            Assert.Equal("MainMenuMobile", SceneManager.GetActiveScene().name);
            Assert.Single(Object.FindObjectsOfType<AudioManager>());
            Assert.Single(Object.FindObjectsOfType<AdsManager>());
            Assert.Single(Object.FindObjectsOfType<FramerateLimiter>());
        }

        [Fact]
        public void Story_WithoutSaveAsksDifficultyAndStartsIntro_WithSaveContinues()
        {
            StartToMenu();
            Do("click StoryButton");
            Assert.True(Shown("NewGameView"));
            Assert.True(Logged("[Analytics] game_started_story"));
            // Hard is chosen so that the second half can tell a continued save from a fresh
            // default by its difficulty.
            Do("click HardButton");
            Do("wait 1");
            Assert.Equal("Intro", SceneManager.GetActiveScene().name);
            Assert.True(SaveManager.Instance.IsStoryGameSaved());

            // Because of the save from the first half, the same button now skips the difficulty
            // view and loads GameScene directly.
            NewRun();
            StartToMenu();
            Do("click StoryButton");
            Do("wait 1");
            Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
            Assert.Equal(Difficulty.Level.Hard, SaveManager.Instance.SaveData.gameData.difficulty);
            // Leaving while the game still fades in.
            Do("click PauseButton");
            Do("click BackToMenu");
            // Two seconds let the return to the menu finish, even though the pause came while the
            // game was still fading in.
            Do("wait 2");
            Assert.Equal("MainMenuMobile", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void Survival_WithoutSaveStartsMediumIntro_WithSaveContinues()
        {
            StartToMenu();
            // No difficulty view appears here: with no survival save, the button goes straight to
            // Intro.
            Do("click SurvivalButton");
            Do("wait 1");
            Assert.True(Logged("[Analytics] game_started_survival"));
            Assert.Equal("Intro", SceneManager.GetActiveScene().name);
            Assert.True(SaveManager.Instance.IsSurvivalGameSaved());

            NewRun();
            StartToMenu();
            Do("click SurvivalButton");
            Do("wait 1");
            Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
            Assert.True(SaveManager.Instance.SaveData.gameData.survivalMode);
            // Medium is reached without any choice being made, so survival starts at that
            // difficulty.
            Assert.Equal(Difficulty.Level.Medium, SaveManager.Instance.SaveData.gameData.difficulty);
            Assert.Single(Log, line => line.Contains("game_started_survival"));
        }

        [Fact]
        public void Options_RowsChangeTheirValuesWhichComeBackInANewRun()
        {
            StartToMenu();
            Do("click OptionsButton");
            Assert.True(Shown("MaskView"));
            // The display and resolution rows stay hidden in these options.
            Assert.False(Shown("DisplayOption"));
            Assert.False(Shown("ResolutionOption"));
            Assert.Equal("English", TextOf("LanguageValue"));
            Step("Language", "Right");
            Step("Volume", "Left");
            Step("Notifications", "Right");
            Assert.Equal("Polski", TextOf("LanguageValue"));
            // Volume starts at the full 10 bars, and one step left leaves 9.
            Assert.Equal(9, Bars());
            // The notifications label is localized, so after the language step it reads in Polish.
            Assert.Equal("Wył.", TextOf("NotificationsValue"));

            NewRun();
            StartToMenu();
            Do("click OptionsButton");
            Assert.Equal("Polski", TextOf("LanguageValue"));
            Assert.Equal("Wył.", TextOf("NotificationsValue"));
            Assert.Equal(9, Bars());
            // The stored volume is bars divided by 10: 9 bars give 0.9, compared to three decimal
            // places.
            Assert.Equal(0.9f, AudioListener.volume, 3);
        }

        [Fact]
        public void Options_LanguageAndVolumeWrapAtBothEnds()
        {
            StartToMenu();
            Do("click OptionsButton");
            // English is the first of the term file's two languages.
            Step("Language", "Left");
            Assert.Equal("Polski", TextOf("LanguageValue"));
            // The notifications value stays on across the language change; only its label is
            // translated, reading Wł. here and On after switching back.
            Assert.Equal("Wł.", TextOf("NotificationsValue"));
            Step("Language", "Right");
            Assert.Equal("English", TextOf("LanguageValue"));
            Assert.Equal("On", TextOf("NotificationsValue"));
            // Right from 10 bars wraps to 0 with volume 0, and Left from 0 wraps back to 10 with
            // volume 1.
            Step("Volume", "Right");
            Assert.Equal(0, Bars());
            Assert.Equal(0f, AudioListener.volume);
            Step("Volume", "Left");
            Assert.Equal(10, Bars());
            Assert.Equal(1f, AudioListener.volume);
        }

        [Fact]
        public void Options_SetResolutionClampsAtBothEndsAndSetFullscreenToggles()
        {
            StartToMenu();
            Do("click OptionsButton");
            // The language row's OptionsButton only serves as the row argument passed to
            // SetResolution and SetFullscreen.
            var row = Find("LanguageOption").GetComponent<OptionsButton>();
            // The screen starts at 1920x1080, third of the four resolutions.
            for (int i = 0; i < 2; i++)
            {
                // From the third of four resolutions, the first false step reaches the fourth,
                // 2560 wide; the second step must stay there.
                MenuManager.Instance.SetResolution(false, row);
            }
            Assert.Equal(2560, Screen.width);
            // Four true steps from the fourth resolution pass the third and second and then clamp
            // at the first, 1280x720, stored as index 0.
            for (int i = 0; i < 4; i++)
            {
                MenuManager.Instance.SetResolution(true, row);
            }
            Assert.Equal((1280, 720), (Screen.width, Screen.height));
            Assert.Equal(0, PlayerPrefs.GetInt("Resolution"));
            // Two toggles starting from fullscreen end back in fullscreen, saved as Fullscreen 1.
            MenuManager.Instance.SetFullscreen(row);
            Assert.False(Screen.fullScreen);
            MenuManager.Instance.SetFullscreen(row);
            Assert.True(Screen.fullScreen);
            Assert.Equal(1, PlayerPrefs.GetInt("Fullscreen"));
        }

        [Fact]
        public void Reset_YesDeletesTheStorySaveAndResetsTheTutorial()
        {
            // A first argument of false makes a story save; the next test passes true to make a
            // survival save.
            SaveManager.Instance.CreateNewGame(false, Difficulty.Level.Easy);
            PlayerPrefs.SetInt(TutorialKey, 1);
            StartToMenu();
            Do("click ResetProgressButton");
            // The story reset button is enabled only while a story save exists, and it turns
            // disabled once that save is deleted.
            Assert.True(Interactable("ResetStoryButton"));
            Do("click ResetStoryButton");
            Assert.Equal("Delete the story save?", TextOf("ResetTitle"));
            Do("click ResetYes");
            Assert.False(Shown("ResetProgressAsk"));
            Assert.False(SaveManager.Instance.IsStoryGameSaved());
            // Deleting the story save also removes the tutorial key.
            Assert.False(PlayerPrefs.HasKey(TutorialKey));
            Assert.False(Interactable("ResetStoryButton"));
        }

        [Fact]
        public void Reset_ButtonsWorkOnlyWithTheirSave_NoKeepsIt()
        {
            SaveManager.Instance.CreateNewGame(true, Difficulty.Level.Medium);
            PlayerPrefs.SetInt(TutorialKey, 1);
            StartToMenu();
            Do("click ResetProgressButton");
            Do("click ResetStoryButton");
            // With only a survival save, the story reset button does nothing and the confirm popup
            // stays hidden.
            Assert.False(Shown("ResetProgressAsk"));
            Do("click ResetSurvivalButton");
            Assert.Equal("Delete the survival save?", TextOf("ResetTitle"));
            Do("click ResetNo");
            Assert.False(Shown("ResetProgressAsk"));
            Assert.True(SaveManager.Instance.IsSurvivalGameSaved());
            // No closes the popup and leaves both the survival save and the tutorial key in place.
            Assert.True(PlayerPrefs.HasKey(TutorialKey));
            Do("click ResetSurvivalButton");
            Do("click ResetYes");
            Assert.False(SaveManager.Instance.IsSurvivalGameSaved());
            Assert.False(Interactable("ResetSurvivalButton"));
        }

        [Fact]
        public void Exit_EscapeTogglesThePopup_NoHidesIt_YesQuits()
        {
            StartToMenu();
            Do("key Escape");
            Assert.True(Shown("ExitGamePopup"));
            // A second Escape hides the popup without answering it.
            Do("key Escape");
            Assert.False(Shown("ExitGamePopup"));
            Do("key Escape");
            Do("click ExitNo");
            Assert.False(Shown("ExitGamePopup"));
            Assert.False(Engine.QuitRequested);
            Do("key Escape");
            Do("click ExitYes");
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void Exit_MenuButtonQuits()
        {
            StartToMenu();
            Do("click ExitButton");
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void Shop_OpensFromPlayForFree_UnpaidBuysGrantNothing_RestoreIsLogged()
        {
            // The daily reward is not due, so the play-for-free popup shows.
            PlayerPrefs.SetInt("lstRew", Now + 3600);
            StartToMenu();
            Do("click PlayForFreeRemoveAds");
            Assert.True(Shown("ShopView"));
            // The price text carries a rich-text size tag around the currency code.
            Assert.Equal("2.99 <size=-10>USD</size>", TextOf("BuyRemoveAdsPrice"));
            Do("click BuyRemoveAds");
            // Without MarkPaid the purchase fails and is only logged, as the diamond purchase
            // below also shows.
            Assert.True(Logged("remove_ads purchase Failed"));
            Do("click ShopBuyDiamonds");
            Assert.Equal("0", TextOf("PlayerDiamonds"));
            Assert.Equal("x 10", TextOf("SmallDiamondsCount"));
            Do("click BuySmallDiamonds");
            Assert.True(Logged("small_coins purchase Failed"));
            // A failed buy leaves the diamonds at 0 and shows no success popup.
            Assert.Equal(0, IAPManager.Instance.diamondsNumber);
            Assert.False(Shown("PurchaseSucceedPopup"));
            // The restore button is hidden on this build: its handler, as a tap would call it.
            Object.FindObjectOfType<ShopView>().OnRestoreButtonTapped();
            Assert.True(Logged("Restore Finished Successfully"));
            Do("click ShopBack");
            // The first Back leaves the diamonds page for ShopPanel; the second Back closes the
            // shop.
            Assert.True(Shown("ShopPanel"));
            Do("click ShopBack");
            Assert.False(Shown("ShopView"));
        }

        [Fact]
        public void Shop_PaidPurchasesGrantAndShowTheirPopup()
        {
            PlayerPrefs.SetInt("lstRew", Now + 3600);
            StartToMenu();
            Do("click PlayForFreeRemoveAds");
            Do("click ShopBuyDiamonds");
            // Marking the product paid makes the next purchase of it succeed.
            UM_InAppPurchaseManager.Client.MarkPaid("medium_coins");
            Do("click BuyMediumDiamonds");
            Assert.Equal(25, IAPManager.Instance.diamondsNumber);
            Assert.Equal("25", TextOf("PlayerDiamonds"));
            // After its 25 diamonds are granted, the product is not left reported as purchased.
            Assert.False(UM_InAppPurchaseManager.Client.IsProductPurchased("medium_coins"));
            AssertPopup("mediumCoinsSprite", "25 diamonds added");

            Do("click ShopBack");
            UM_InAppPurchaseManager.Client.MarkPaid("remove_ads");
            Do("click BuyRemoveAds");
            // Removing ads unloads the banner and hides its own buy button.
            Assert.False(UM_AdManager.IsBannerLoaded(AdsManager.bannerId));
            Assert.False(Shown("BuyRemoveAds"));
            AssertPopup("removeAdsSprite", "Ads are gone for good");

            UM_InAppPurchaseManager.Client.MarkPaid("story");
            Do("click BuyStory");
            Assert.True(IAPManager.Instance.IsStoryPurchased());
            Assert.False(Shown("BuyStory"));
            AssertPopup("storySprite", "Story unlocked");
        }

        [Fact]
        public void Rewards_DailyRewardOnceTheMenuIsVisible_ADiamondOnClose()
        {
            Do("scene Splash");
            Do("wait 4.5");
            // At 4.5 seconds the splash is still running, so no daily popup has appeared; by 8
            // seconds the menu is visible and the popup has shown.
            Assert.False(Shown("DailyRewardPopup"));
            Do("wait 3.5");
            Assert.Equal("1 x", TextOf("DailyCount"));
            Assert.False(Shown("PlayForFreePopup"));
            // The next daily reward falls due 64800 seconds, or 18 hours, after this one; the
            // 10-second window covers time passing during the test.
            Assert.InRange(PlayerPrefs.GetInt("lstRew") - Now, 64800 - 10, 64800);
            Do("click DailyClose");
            Assert.False(Shown("DailyRewardPopup"));
            Assert.Equal(1, IAPManager.Instance.diamondsNumber);
            // The first visit only starts the rate-us clock.
            Assert.False(Shown("RateUsPopup"));
            // rtt is set 259200 seconds, or 72 hours, ahead.
            Assert.InRange(PlayerPrefs.GetInt("rtt") - Now, 259200 - 10, 259200);
        }

        [Fact]
        public void Rewards_PlayForFreeEvery26Hours_NeverWithAdsRemoved()
        {
            // Setting lstRew an hour ahead keeps the daily popup away, so the play-for-free popup
            // can show.
            PlayerPrefs.SetInt("lstRew", Now + 3600);
            StartToMenu();
            Assert.False(Shown("DailyRewardPopup"));
            Assert.True(Shown("PlayForFreePopup"));
            // Showing the popup moves pffpt 93600 seconds, or 26 hours, ahead, so the reload below
            // does not show it.
            Assert.InRange(PlayerPrefs.GetInt("pffpt") - Now, 93600 - 10, 93600);
            Do("click PlayForFreeClose");
            ReloadMenu();
            Assert.False(Shown("PlayForFreePopup"));
            // Moving pffpt into the past makes the popup due on the next menu load.
            PlayerPrefs.SetInt("pffpt", Now - 1);
            ReloadMenu();
            Assert.True(Shown("PlayForFreePopup"));
            PlayerPrefs.SetInt("pffpt", Now - 1);
            // With IAPads set to 1, the popup stays hidden even when it is due.
            PlayerPrefs.SetInt("IAPads", 1);
            ReloadMenu();
            Assert.False(Shown("PlayForFreePopup"));
        }

        [Fact]
        public void Rewards_RateUsAfter72Hours_UntilRatedOrDeclined()
        {
            // Setting rtt in the past makes the rate-us popup due as soon as the menu loads.
            PlayerPrefs.SetInt("rtt", Now - 1);
            StartToMenu();
            Assert.Equal("5 x", TextOf("RateCount"));
            Do("click RateDecline");
            Assert.False(Shown("RateUsPopup"));
            ReloadMenu();
            Assert.False(Shown("RateUsPopup"));

            // Once rtc is deleted the popup shows again, so rtc is what keeps it away after a
            // decline.
            PlayerPrefs.DeleteKey("rtc");
            ReloadMenu();
            Do("click RateUs");
            Assert.False(Shown("RateUsPopup"));
            // Rating grants the 5 diamonds shown on the popup and opens the store page for the
            // app's own identifier.
            Assert.Equal(5, IAPManager.Instance.diamondsNumber);
            Assert.True(Logged("OpenURL: market://details?id=" + Application.identifier));
            ReloadMenu();
            Assert.False(Shown("RateUsPopup"));
        }

        void Step(string row, string arrow)
        {
            // Hovers the row named row plus "Option", then clicks the arrow named row plus arrow;
            // for example, LanguageOption and then LanguageRight.
            Do("hover " + row + "Option");
            Do("click " + row + arrow);
        }

        int Bars()
        {
            // Counts the shown bars among VolumeBar1 to VolumeBar10, so the result runs from 0 to
            // 10.
            return Enumerable.Range(1, 10).Count(i => Shown("VolumeBar" + i));
        }

        bool Interactable(string name)
        {
            return Find(name).GetComponent<Button>().interactable;
        }

        void AssertPopup(string sprite, string subtitle)
        {
            // Checks the success popup's sprite name and subtitle, then closes the popup so the
            // next purchase starts with it hidden.
            Assert.Equal(sprite, Find("PurchasedItem").GetComponent<Image>().sprite.name);
            Assert.Equal(subtitle, TextOf("PurchaseSubtitle"));
            Do("click PurchaseSucceedClose");
        }

        void ReloadMenu()
        {
            // Reloads the menu so that PlayerPrefs written just before take effect, then waits a
            // second before the popups are checked.
            Do("scene MainMenuMobile");
            Do("wait 1");
        }
    }
}
