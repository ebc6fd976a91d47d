// The "MainMenuMobile" scene: the menu canvas with its intro, the menu buttons, the views (new game,
// options, help, story locked, reset progress, shop), the reward, play-for-free and exit popups,
// the side panel (volume, power saving), the debug overlays and the menu's managers.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Host.Kit;

namespace Host
{
    public static class MenuScene
    {
        public static void Build()
        {
            Obj("EventSystem", null, typeof(EventSystem));
            var stars = Obj("Stars");
            var foreground = new GameObject[3];
            var background = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                foreground[i] = Obj("StarsForeground" + (i + 1), stars);
                background[i] = Obj("StarsBackground" + (i + 1), stars);
            }

            var canvas = Ui("MenuCanvas", null, typeof(Canvas), typeof(Animator));
            var intro = canvas.GetComponent<Animator>();
            Engine.AddAnimationEvent(intro, "mainMenuIntro", 1.5f, "SetMenuVisible");
            Engine.AddAnimationEvent(intro, "mainMenuIntro", 2f, "CallDisplayBanner");
            var logo = Image("GameLogo", canvas, Sprite("gameLogo")).gameObject;
            var night = Ui("Night", canvas, typeof(Animator));

            var panel = Ui("MenuButtonsPanel", canvas);
            var story = MenuEntry("StoryButton", panel, "Story", "Story");
            story.gameObject.AddComponent<GamepadFirstSelection>();
            MenuEntry("SurvivalButton", panel, "Survival", "Survival");
            MenuEntry("ShopButton", panel, "Shop", "Shop");
            MenuEntry("OptionsButton", panel, "Options", "Options");
            MenuEntry("HelpButton", panel, "GameHelp", "Help");
            MenuEntry("ResetProgressButton", panel, "ResetProgress", "Reset progress");
            MenuEntry("ExitButton", panel, "Exit", "Exit");

            Image("MaskView", canvas, Sprite("mask")).gameObject.AddComponent<MaskView>();

            var newGame = Image("NewGameView", canvas, Sprite("newGameView")).gameObject;
            var easy = MenuEntry("EasyButton", newGame, "NewGameEasy", "Easy");
            easy.gameObject.AddComponent<GamepadFirstSelection>();
            MenuEntry("MediumButton", newGame, "NewGameMedium", "Medium");
            MenuEntry("HardButton", newGame, "NewGameHard", "Hard");
            MenuEntry("NoButton", newGame, "NewGameNo", "No");
            MenuEntry("NewGameClose", newGame, "CloseView", "Back");
            newGame.AddComponent<NewGameView>().Set("firstFocus", easy.gameObject);

            var options = Image("OptionsView", canvas, Sprite("optionsView")).gameObject;
            var language = Row(options, "Language", OptionsButton.OptionButtonType.Language);
            language.gameObject.AddComponent<GamepadFirstSelection>();
            var volume = Row(options, "Volume", OptionsButton.OptionButtonType.Volume);
            var bars = Ui("VolumeBars", volume.gameObject);
            var levels = new GameObject[10];
            for (int i = 0; i < levels.Length; i++)
            {
                levels[i] = Image("VolumeBar" + (i + 1), bars, Sprite("volumeBar")).gameObject;
            }
            volume.Set("volumeLevelsParent", bars).Set("volumeLevels", levels);
            Row(options, "Notifications", OptionsButton.OptionButtonType.Notifications);
            Row(options, "Display", OptionsButton.OptionButtonType.Display);
            Row(options, "Resolution", OptionsButton.OptionButtonType.Resolution);
            Row(options, "Back", OptionsButton.OptionButtonType.Back);
            options.AddComponent<OptionsView>().Set("firstFocus", language.gameObject);

            var help = Image("HelpView", canvas, Sprite("helpView")).gameObject;
            help.AddComponent<HelpView>();
            MenuEntry("HelpClose", help, "CloseView", "Back");
            var locked = Image("StoryLockedView", canvas, Sprite("storyLockedView")).gameObject;
            locked.AddComponent<StoryLockedView>();
            MenuEntry("StoryLockedClose", locked, "CloseView", "Back");

            var resetView = Image("ResetProgressView", canvas, Sprite("resetProgressView")).gameObject;
            resetView.AddComponent<ResetProgressView>();
            var reset = resetView.AddComponent<ResetProgress>();
            var askGo = Image("ResetProgressAsk", resetView, Sprite("popup")).gameObject;
            var ask = askGo.AddComponent<ResetProgressAsk>();
            ask.Set("titleMesh", Tmp("ResetTitle", askGo)).Set("resetScript", reset);
            Button("ResetYes", askGo, ask.OnYesButton);
            Button("ResetNo", askGo, ask.OnNoButton);
            reset.Set("buttonStory", Button("ResetStoryButton", resetView, reset.ResetStory))
                .Set("buttonSurvival", Button("ResetSurvivalButton", resetView, reset.ResetSurvival))
                .Set("resetAskPopup", ask);
            MenuEntry("ResetClose", resetView, "CloseView", "Back");

            ShopUi.Build(canvas);
            ShopUi.BuildPurchasePopup(canvas);

            var rewards = Ui("RewardManager", canvas).AddComponent<RewardManager>();
            var daily = Image("DailyRewardPopup", rewards.gameObject, Sprite("dailyRewardPopup")).gameObject;
            var rate = Image("RateUsPopup", rewards.gameObject, Sprite("rateUsPopup")).gameObject;
            rewards.Set("dailyRewardPopup", daily).Set("dailyCountText", Tmp("DailyCount", daily))
                .Set("rateUsPopup", rate).Set("rateCountText", Tmp("RateCount", rate));
            Button("DailyClose", daily, rewards.CloseDailyPopup);
            Button("RateUs", rate, rewards.RateUs);
            Button("RateDecline", rate, rewards.DoNotRate);
            Button("RateClose", rate, rewards.HideRatePopup);

            var playForFree = Ui("PlayForFreeView", canvas).AddComponent<PlayForFreeView>();
            var popup = Image("PlayForFreePopup", playForFree.gameObject, Sprite("playForFreePopup")).gameObject;
            playForFree.Set("popup", popup);
            Button("PlayForFreeClose", popup, playForFree.OnClosePopupClicked);
            Button("PlayForFreeRemoveAds", popup, playForFree.OnRemoveAdsClicked);

            var exit = Image("ExitGamePopup", canvas, Sprite("popup")).gameObject;
            var exitPopup = exit.AddComponent<ExitGamePopup>();
            Button("ExitYes", exit, exitPopup.OnButtonYes);
            Button("ExitNo", exit, exitPopup.OnButtonNo);

            var side = Ui("SidePanel", canvas, typeof(ScrollRect));
            var scroll = side.GetComponent<ScrollRect>();
            var viewport = Ui("SidePanelViewport", side).GetComponent<RectTransform>();
            viewport.sizeDelta = new Vector2(600f, 1080f);
            var content = Ui("SidePanelContent", viewport.gameObject).GetComponent<RectTransform>();
            content.sizeDelta = new Vector2(1200f, 1080f);
            scroll.viewport = viewport;
            scroll.content = content;
            var drag = side.AddComponent<ScrollViewDrag>().Set("scrollRect", scroll);
            scroll.onValueChanged.AddListener(drag.OnViewDrag);
            var mute = Button("VolumeMobileButton", content.gameObject);
            var mobileVolume = mute.gameObject.AddComponent<VolumeButtonMobile>()
                .Set("soundImage", mute.GetComponent<Image>()).Set("onSprite", Sprite("soundOn")).Set("offSprite", Sprite("soundOff"));
            mute.onClick.AddListener(mobileVolume.ChangeVolume);
            var saving = Button("PowerSavingButton", content.gameObject);
            var powerSaving = saving.gameObject.AddComponent<PowerSaving>()
                .Set("resImage", saving.GetComponent<Image>()).Set("onSprite", Sprite("powerSavingOn")).Set("offSprite", Sprite("powerSavingOff"));
            saving.onClick.AddListener(powerSaving.ChangeResolution);
            Button("SideResetButton", content.gameObject, reset.OpenResetProgressView);
            var open = Button("SideOpenButton", canvas, drag.ShowView).gameObject;
            var shut = Button("SideCloseMask", canvas, drag.HideView).gameObject;

            canvas.AddComponent<MobileMenuShow>()
                .Set("menuButtonsPanel", panel).Set("gameLogo", logo).Set("optionsPanel", side)
                .Set("canvasAnim", intro).Set("nightAnim", night.GetComponent<Animator>());

            Image("WheelLoader", canvas, Sprite("loadingWheel")).gameObject.AddComponent<WheelLoader>();
            Text("ResTest", canvas).gameObject.AddComponent<ResTest>();
            var debug = Ui("DebugScript", canvas).AddComponent<debugScript>();
            debug.debugText = Text("DebugText", debug.gameObject);

            Obj("GameAnalytics", null, typeof(GameAnalytics));
            // Last, so the views' own Start (ResetProgressAsk, ExitGamePopup, RewardManager…) runs
            // before MenuManager.Start hides the views.
            var manager = Obj("MenuManager", null, typeof(MenuManager), typeof(MenuControls));
            manager.GetComponent<MenuManager>()
                .Set("starsForeground", foreground).Set("starsBackground", background)
                .Set("foregroundSpeed", 0.3f).Set("backgroundSpeed", 0.1f)
                .Set("rightScrollMenu", drag).Set("openButton", open).Set("openButtonMask", shut)
                .Set("exitGamePopup", exit);
            manager.GetComponent<MenuControls>()
                .Set("options", options).Set("newGame", newGame)
                .Set("firstFocusLeft", story.gameObject).Set("firstFocusRight", language.gameObject)
                .Set("firstFocusNewGame", easy.gameObject);
        }

        /// <summary>An options row: title, value, the left/right arrows (shown on hover), hover and exit wiring.</summary>
        static OptionsButton Row(GameObject view, string name, OptionsButton.OptionButtonType type)
        {
            OptionsButton row = null;
            var go = Button(name + "Option", view, type == OptionsButton.OptionButtonType.Back ? () => row.ButtonClick(false) : null).gameObject;
            row = go.AddComponent<OptionsButton>();
            row.buttonType = type;
            row.Set("titleText", Tmp(name + "Title", go, name));
            if (type != OptionsButton.OptionButtonType.Back)
            {
                if (type != OptionsButton.OptionButtonType.Volume)
                {
                    row.Set("valueText", Tmp(name + "Value", go));
                }
                var controls = Ui(name + "Controls", go);
                Button(name + "Left", controls, () => row.ButtonClick(true));
                Button(name + "Right", controls, () => row.ButtonClick(false));
                controls.SetActive(false);
                row.Set("controlsParent", controls);
            }
            go.AddComponent<UiOptionButtonSelector>();
            Trigger(go, null, row.OnPointerExit);
            return row;
        }
    }
}
