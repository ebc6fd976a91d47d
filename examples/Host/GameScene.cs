// The game scene ("GameScene"): the base's buildings with their stores and world-space pop-ups, the
// camera rig, what fades on zoom, and the game UI (hint, zoom, pause menu, shop, popups, debug overlays).
using System;
using MagneticScrollView;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Host.Kit;

namespace Host
{
    public static class GameScene
    {
        public static void Build()
        {
            Obj("EventSystem", null, typeof(EventSystem));
            Obj("GameManager", null, typeof(GameManager));
            Obj("BatteryContainer", null, typeof(BatteryContainer));
            Obj("Player", null, typeof(Player));
            BuildWorld();
            BuildCamera();
            BuildBuildings();
            BuildUi();
        }

        static void BuildCamera()
        {
            var rig = Obj("CameraRig", null, typeof(Rigidbody2D), typeof(GameCamera));
            var shakeRoot = Obj("ShakeRoot", rig);
            Add<Camera>("MainCamera", shakeRoot).gameObject.tag = "MainCamera";
            var linear = new AnimationCurve { keys = new[] { new Keyframe { time = 0f, value = 0f }, new Keyframe { time = 1f, value = 1f } } };
            rig.GetComponent<GameCamera>()
                .Set("ShakeRoot", shakeRoot.transform)
                .Set("nightCamera", Add<Camera>("NightCamera", shakeRoot))
                .Set("UICamera", Add<Camera>("UICamera", shakeRoot))
                .Set("camZoomSpeed", 2f)
                .Set("camZoomInCurve", linear)
                .Set("shakeAmount", 1f);
        }

        static void BuildWorld()
        {
            Shown("Roof", null, typeof(HideOnZoom));
            Shown("Interior", null, typeof(HideOnZoomOut));
            Shown("PowerplantInterior", null, typeof(HideOnZoomOut)).GetComponent<HideOnZoomOut>().Set("isPowerplantPart", true);
            Shown("PowerplantRoof", null, typeof(HideOnZoomPowerplant));
            var fog = Obj("FogMask", null, typeof(SpriteMask), typeof(HideOnZoomSpriteMask));
            fog.GetComponent<HideOnZoomSpriteMask>().Set("spriteMask", fog.GetComponent<SpriteMask>());
            var powerplantFog = Obj("PowerplantFogMask", null, typeof(SpriteMask), typeof(HideOnZoomSpriteMaskPowerplant));
            powerplantFog.GetComponent<HideOnZoomSpriteMaskPowerplant>().Set("spriteMask", powerplantFog.GetComponent<SpriteMask>());

            var monitors = Obj("RedMonitors", null, typeof(RedMonitors));
            monitors.GetComponent<RedMonitors>().Set("monitors", new[] { Shown("RedMonitor1", monitors), Shown("RedMonitor2", monitors) });
            var light = Add<ObjectLightNoPowerSynchro>("NoPowerLight");
            light.transparent = Sprite("Transparent");
            light.energy1 = Sprite("NoEnergy1");
            light.energy0 = Sprite("NoEnergy0");
        }

        /// <summary>Each building: a root at its x holding its store, the tap/hover trigger named after it with the
        /// pop-up canvas below, and a zoom-out tap target two levels down.</summary>
        static void BuildBuildings()
        {
            Store<ElectroResourcesContainer>(Building<ElectroWorldSpaceCanvas>("Electro", -24f, "electroContainer"), 2, new[] { 20, 40, 0 }, new[] { 10, 10, 10 }, new[] { 50, 100, 150 });
            Store<WoodResourcesContainer>(Building<WoodWorldSpaceCanvas>("Wood", -18f, "woodContainer"), 2, new[] { 15, 30, 0 }, new[] { 10, 15, 20 }, new[] { 20, 40, 60 });
            Building<FurnaceWorldSpaceCanvas>("Furnace", -12f, "furnace");
            Store<FoodResourcesContainer>(Building<FoodWorldSpaceCanvas>("Food", -6f, "fridge"), 2, new[] { 15, 30, 0 }, new[] { 10, 15, 20 }, new[] { 20, 40, 60 });
            var weather = Building<WeatherStationWorldSpaceCanvas>("WeatherStation", 0f, "weatherStation");
            var station = weather.transform.parent.parent.gameObject.AddComponent<WeatherStation>();
            station.maxLevel = 3;
            station.nextUpgradeElectroCost = new[] { 10, 20, 30, 0 };
            station.repairElectroCost = new[] { 10, 10, 10, 10 };
            Building<RadioWorldSpaceCanvas>("Radio", 6f, null);
            string[] modules = { "ModuleLeftEngine", "ModulePower", "ModuleRightEngine" };
            for (int i = 0; i < modules.Length; i++)
            {
                var canvas = Building<ModuleWorldSpaceCanvas>(modules[i], 12f + 6f * i, char.ToLower(modules[i][0]) + modules[i].Substring(1));
                var module = canvas.transform.parent.parent.gameObject.AddComponent<Module>();
                module.moduleIndex = i;
                module.repairElectroCost = 15 + 5 * i;
                canvas.Set("module", module);
            }
        }

        static void Store<T>(ASelectableCanvas canvas, int maxLevel, int[] upgradeCosts, int[] repairCosts, int[] capacities) where T : ResourcesContainer
        {
            var store = canvas.transform.parent.parent.gameObject.AddComponent<T>();
            store.maxLevel = maxLevel;
            store.nextUpgradeElectroCost = upgradeCosts;
            store.repairElectroCost = repairCosts;
            store.capacityOnLevel = capacities;
        }

        /// <summary>The pop-up gets the pieces its script declares (the seven scripts share one layout).</summary>
        static T Building<T>(string name, float x, string hintKey) where T : ASelectableCanvas
        {
            var root = Obj(name + "Building");
            root.transform.position = new Vector3(x, 0f, 0f);
            var trigger = Shown(name, root, typeof(SpriteSelector));
            var go = Ui(name + "Canvas", trigger, typeof(Canvas), typeof(T), typeof(CanvasSelector));
            var canvas = go.GetComponent<T>();
            ISelectableCanvas selectable = canvas;
            Trigger(go, () => selectable.ElementEnterCanvas(true), () => selectable.ElementEnterCanvas(false));
            Ui(name + "ZoomOut", Ui(name + "Overview", root), typeof(ZoomOutCanvasSelector));

            Piece(canvas, "hintLanguageKey", () => "Description/" + hintKey);
            Piece(canvas, "resourcesCountMesh", () => Tmp(name + "Count", go));
            Piece(canvas, "currentResourcsProgress", () => Image(name + "Stock", go, Sprite("StockBar")));
            Piece(canvas, "maxCapacityProgress", () => Image(name + "Capacity", go, Sprite("CapacityBar")));
            Piece(canvas, "noEnergy", () => Image(name + "NoEnergy", go));
            Piece(canvas, "upgradeSprite", () => Sprite("Upgrade"));
            Piece(canvas, "repairSprite", () => Sprite("Repair"));
            Piece(canvas, "actionCostOk", () => Sprite("CostOk"));
            Piece(canvas, "actionCostLow", () => Sprite("CostLow"));
            var section = Ui(name + "Buttons", go);
            canvas.Set("buttonSection", section);
            canvas.Set("actionProgress", Image(name + "Progress", section, Sprite("ProgressBar")));
            canvas.Set("actionCostMesh", Tmp(name + "Cost", section));
            if (canvas is ISelectableActionButton action)
            {
                var button = Button(name + "Button", section, (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), canvas, "HandleButtonPress"));
                button.gameObject.AddComponent<ActionButtonSelector>();
                Trigger(button.gameObject, () => action.ElementEnterButton(true), () => action.ElementEnterButton(false));
                canvas.Set("actionImage", button.GetComponent<Image>());
                Piece(canvas, "firstToSelect", () => button);
            }
            if (canvas is WeatherStationWorldSpaceCanvas)
            {
                var day = Ui("Day", null, typeof(Image));
                ((RectTransform)day.transform).sizeDelta = new Vector2(60f, 80f);
                Image("Icon", day);
                Tmp("Temperature", day);
                Engine.MakePrefab(day);
                canvas.Set("currentdayTemperature", Tmp(name + "Today", go))
                    .Set("currentDayWeather", Image(name + "TodayIcon", go))
                    .Set("daysContainer", Ui(name + "Days", go))
                    .Set("daysPrefab", day);
            }
            return canvas;
        }

        static void Piece(Component target, string field, Func<object> make)
        {
            if (Field(target, field) != null)
            {
                target.Set(field, make());
            }
        }

        static GameObject Shown(string name, GameObject parent, params Type[] components)
        {
            var go = Obj(name, parent, typeof(SpriteRenderer));
            go.GetComponent<SpriteRenderer>().sprite = Sprite(name);
            foreach (var type in components)
            {
                go.AddComponent(type);
            }
            return go;
        }

        static void BuildUi()
        {
            var canvas = Ui("GameUI", null, typeof(Canvas));
            var view = canvas.AddComponent<GameUiView>();
            view.temperatureNoData = Sprite("TemperatureNoData");
            view.temperatureDeath = Sprite("TemperatureDeath");
            view.temperatureSnowy = Sprite("TemperatureSnowy");
            view.temperatureSunny = Sprite("TemperatureSunny");
            Button("PauseButton", canvas, view.OnPauseButtonTapped);
            Ui("HintPanel", canvas, typeof(HintPanel)).GetComponent<HintPanel>().Set("hintText", Tmp("HintText", canvas));

            var zoomButton = Button("ZoomButton", canvas);
            var zoom = zoomButton.gameObject.AddComponent<ZoomButton>();
            zoomButton.onClick.AddListener(zoom.ChangeZoom);
            zoom.Set("buttonImage", zoomButton.GetComponent<Image>()).Set("inSprite", Sprite("ZoomIn")).Set("outSprite", Sprite("ZoomOut"));

            var exit = Ui("ExitGameView", canvas, typeof(ExitGameView)).GetComponent<ExitGameView>();
            Button("Continue", exit.gameObject, exit.Continue);
            Button("Shop", exit.gameObject, exit.OnShopButtonTapped);
            MenuEntry("SaveAndMenu", exit.gameObject, "SaveAndBackToMenu", "Save and back to menu");
            MenuEntry("BackToMenu", exit.gameObject, "BackToMenu", "Back to menu");

            ShopUi.Build(canvas);
            ShopUi.BuildPurchasePopup(canvas);

            var tutorial = Ui("TutorialPopup", canvas, typeof(TutorialPopup)).GetComponent<TutorialPopup>();
            var scroll = Ui("TutorialScroll", tutorial.gameObject, typeof(MagneticScrollRect)).GetComponent<MagneticScrollRect>();
            scroll.viewport = (RectTransform)Ui("TutorialViewport", scroll.gameObject).transform;
            tutorial.magneticScroll = scroll;
            tutorial.Set("buttonLeft", Image("TutorialLeft", tutorial.gameObject, Sprite("ArrowLeft")).gameObject)
                .Set("buttonRight", Image("TutorialRight", tutorial.gameObject, Sprite("ArrowRight")).gameObject)
                .Set("indexTable", Image("TutorialIndex", tutorial.gameObject, Sprite("PageIndex")).gameObject);
            Button("TutorialClose", tutorial.gameObject, tutorial.OnTutorialCloseClicked);

            var revive = Ui("RevivePopup", canvas, typeof(RevivePopup)).GetComponent<RevivePopup>();
            revive.Set("playerDiamondsNumber", Tmp("ReviveDiamonds", revive.gameObject));
            Button("BuyRevive", revive.gameObject, revive.OnBuyReviveButtonTapped);
            Button("ReviveClose", revive.gameObject, revive.OnCloseButtonTapped);

            Obj("FPSDisplay", null, typeof(FPSDisplay));
            var logger = Ui("ScreenLogger", canvas, typeof(ScreenLogger));
            logger.GetComponent<ScreenLogger>().Set("m_TextFieldPrototype", Text("LogLine", Ui("LogPanel", logger)));
        }

    }
}
