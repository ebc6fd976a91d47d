/*
 * Turns localization term keys into typed static string properties, grouped into nested static
 * classes by category, so game code can write ScriptLocalization.Menu.newGame instead of a raw key
 * string. Each getter passes one fixed key to Get, which hands it with default options to
 * LocalizationManager.GetTranslation and returns what that yields. In nested classes the key is
 * always the class name, a slash and the property name. The top-level properties use bare keys
 * with no category. Nothing is cached or stored, so every property read is a fresh lookup and
 * reflects the language current at that moment.
 */
using UnityEngine;

namespace I2.Loc{
	/// <summary>
	/// The class holds no fields and no instances; it only groups accessors. The property name and
	/// its key literal are written separately, so renaming a property leaves its key unchanged. The
	/// compiler does not check key literals: a mistyped key still builds and only shows up when the
	/// lookup runs. Keep names and keys in step by hand whenever terms are added or renamed.
	/// </summary>
	public static class ScriptLocalization {
		/// <summary>
		/// Every property below goes through this method. It passes all seven arguments through
		/// unchanged and in the same order, with no checks, no fallback and no logic of its own.
		/// The properties pass only the term, so they always get FixForRTL true,
		/// maxLineLengthForRTL 0, ignoreRTLnumbers true, applyParameters false, a null parameters
		/// root and no language override. C# writes optional defaults into each call site at
		/// compile time. Changing a default here therefore changes every property once this code is
		/// recompiled, while separately compiled callers keep the old values until rebuilt. Callers
		/// needing other options should call Get directly.
		/// </summary>
		public static string Get ( string Term, bool FixForRTL=true, int maxLineLengthForRTL=0, bool ignoreRTLnumbers=true, bool applyParameters=false, GameObject localParametersRoot=null, string overrideLanguage=null) { return LocalizationManager.GetTranslation(Term,FixForRTL,maxLineLengthForRTL,ignoreRTLnumbers,applyParameters,localParametersRoot,overrideLanguage); } 

		/// <summary>
		/// Here the whole sentence is the key. The property name is derived from it by turning each
		/// character that cannot appear in an identifier into an underscore. A leading underscore
		/// is added because an identifier cannot start with the digit 5. Each space and the hyphen
		/// become underscores, and the closing exclamation mark becomes the trailing underscore.
		/// Because the sentence itself is the key, rewording this literal changes which term is
		/// looked up, not just the wording shown.
		/// </summary>
		public static string _5_electro_wastes_was_added_to_your_container_ { get{ return Get("5 electro-wastes was added to your container!"); } }
		/// <summary>
		/// The same derivation applies: each space becomes an underscore and the question mark
		/// becomes the trailing underscore, giving Are_you_sure_ for the key "Are you sure?". This
		/// term is independent of the confirmation keys in the Menu category, since its key differs
		/// from all of them.
		/// </summary>
		public static string Are_you_sure_ { get{ return Get("Are you sure?"); } }
		/// <summary>
		/// The separator of space, hyphen, space becomes three underscores in a row in the property
		/// name, while the key keeps its original spacing. Rebuilding the key from the property
		/// name would therefore lose the spaces and produce a different key. The getter returns a
		/// string, so the lookup result for this term arrives as text.
		/// </summary>
		public static string Fontfabric___MullerBold_SDF { get{ return Get("Fontfabric - MullerBold SDF"); } }
		public static string Fontfabric___MullerRegular_SDF { get{ return Get("Fontfabric - MullerRegular SDF"); } }
		/// <summary>
		/// Keys that are already valid identifiers, like atlasReserved, fontBold and fontRegular,
		/// are used as property names unchanged. For these three the name and the key match
		/// character for character.
		/// </summary>
		public static string atlasReserved { get{ return Get("atlasReserved"); } }
		public static string fontBold { get{ return Get("fontBold"); } }
		public static string fontRegular { get{ return Get("fontRegular"); } }

		/// <summary>
		/// Each nested class is a category whose getters prefix the key with the class name and a
		/// slash, so Cutscenes.bestScore reads the term Cutscenes/bestScore. Inside a nested class,
		/// the outer class's static Get could be called by its simple name. The full
		/// ScriptLocalization.Get qualification is optional and is used in every category.
		/// </summary>
		public static class Cutscenes
		{
			public static string bestScore { get{ return ScriptLocalization.Get("Cutscenes/bestScore"); } }
			public static string days { get{ return ScriptLocalization.Get("Cutscenes/days"); } }
			/// <summary>
			/// Numbered keys such as intro_1 to intro_6 are separate, unrelated terms as far as
			/// this code goes. The order in which they are shown is decided by whatever code reads
			/// them, and a new step needs both a new term and a new property.
			/// </summary>
			public static string intro_1 { get{ return ScriptLocalization.Get("Cutscenes/intro_1"); } }
			public static string intro_2 { get{ return ScriptLocalization.Get("Cutscenes/intro_2"); } }
			public static string intro_3 { get{ return ScriptLocalization.Get("Cutscenes/intro_3"); } }
			public static string intro_4 { get{ return ScriptLocalization.Get("Cutscenes/intro_4"); } }
			/// <summary>
			/// This step is split into two sub-keys, intro_5_crew_1 and intro_5_crew_2, and there
			/// is no plain intro_5 accessor. Code that picks intro texts by number cannot reach
			/// step five with the same pattern it uses for the other steps.
			/// </summary>
			public static string intro_5_crew_1 { get{ return ScriptLocalization.Get("Cutscenes/intro_5_crew_1"); } }
			public static string intro_5_crew_2 { get{ return ScriptLocalization.Get("Cutscenes/intro_5_crew_2"); } }
			public static string intro_6 { get{ return ScriptLocalization.Get("Cutscenes/intro_6"); } }
			/// <summary>
			/// oneDay and days are distinct terms. The accessors do no counting of their own, so
			/// choosing the singular or the plural text is left to the caller.
			/// </summary>
			public static string oneDay { get{ return ScriptLocalization.Get("Cutscenes/oneDay"); } }
			public static string outro_1 { get{ return ScriptLocalization.Get("Cutscenes/outro_1"); } }
			public static string outro_2 { get{ return ScriptLocalization.Get("Cutscenes/outro_2"); } }
			public static string outro_3 { get{ return ScriptLocalization.Get("Cutscenes/outro_3"); } }
			public static string outro_4 { get{ return ScriptLocalization.Get("Cutscenes/outro_4"); } }
			public static string outro_5 { get{ return ScriptLocalization.Get("Cutscenes/outro_5"); } }
			/// <summary>
			/// score comes after outro_5 because properties in every category are listed in ordinal
			/// string order: b, d, i, o, then s. The order has no effect on behaviour, so new
			/// entries can go anywhere. Keeping the sort makes a repeated name easy to spot, and a
			/// duplicate inside one class would not compile anyway.
			/// </summary>
			public static string score { get{ return ScriptLocalization.Get("Cutscenes/score"); } }
		}

		/// <summary>
		/// Description keys follow the same Category/name rule. A getter here may share a name with
		/// one in another category without clashing, because each nested class is its own scope and
		/// each key carries its own prefix. For example, Description.powerplant reads
		/// Description/powerplant, while Notifications.powerplantBroken reads a separate term.
		/// </summary>
		public static class Description
		{
			public static string battery { get{ return ScriptLocalization.Get("Description/battery"); } }
			public static string capsule { get{ return ScriptLocalization.Get("Description/capsule"); } }
			public static string electroContainer { get{ return ScriptLocalization.Get("Description/electroContainer"); } }
			public static string fridge { get{ return ScriptLocalization.Get("Description/fridge"); } }
			public static string furnace { get{ return ScriptLocalization.Get("Description/furnace"); } }
			public static string heater { get{ return ScriptLocalization.Get("Description/heater"); } }
			public static string labTerminal { get{ return ScriptLocalization.Get("Description/labTerminal"); } }
			public static string moduleLeftEngine { get{ return ScriptLocalization.Get("Description/moduleLeftEngine"); } }
			public static string modulePower { get{ return ScriptLocalization.Get("Description/modulePower"); } }
			public static string moduleRightEngine { get{ return ScriptLocalization.Get("Description/moduleRightEngine"); } }
			public static string moduleStart { get{ return ScriptLocalization.Get("Description/moduleStart"); } }
			public static string powerplant { get{ return ScriptLocalization.Get("Description/powerplant"); } }
			public static string radio { get{ return ScriptLocalization.Get("Description/radio"); } }
			public static string resourcesElectro { get{ return ScriptLocalization.Get("Description/resourcesElectro"); } }
			public static string resourcesWood { get{ return ScriptLocalization.Get("Description/resourcesWood"); } }
			public static string saveGame { get{ return ScriptLocalization.Get("Description/saveGame"); } }
			public static string weatherStation { get{ return ScriptLocalization.Get("Description/weatherStation"); } }
			public static string woodContainer { get{ return ScriptLocalization.Get("Description/woodContainer"); } }
		}

		/// <summary>
		/// This category mixes single keys with numbered series, one running ai_1 to ai_6 and
		/// another running 1 to 9. There is no indexed accessor, so code wanting the nth text must
		/// map n to a property itself, for example with a switch. The alternative is to call Get
		/// with a built key: Get("Events/ai_" + 3) reads Events/ai_3, the same term as Events.ai_3,
		/// but the compiler cannot check it.
		/// </summary>
		public static class Events
		{
			public static string ai_1 { get{ return ScriptLocalization.Get("Events/ai_1"); } }
			public static string ai_2 { get{ return ScriptLocalization.Get("Events/ai_2"); } }
			public static string ai_3 { get{ return ScriptLocalization.Get("Events/ai_3"); } }
			public static string ai_4 { get{ return ScriptLocalization.Get("Events/ai_4"); } }
			public static string ai_5 { get{ return ScriptLocalization.Get("Events/ai_5"); } }
			public static string ai_6 { get{ return ScriptLocalization.Get("Events/ai_6"); } }
			public static string markEnter { get{ return ScriptLocalization.Get("Events/markEnter"); } }
			public static string richardEnter { get{ return ScriptLocalization.Get("Events/richardEnter"); } }
			public static string richardTalk_1 { get{ return ScriptLocalization.Get("Events/richardTalk_1"); } }
			public static string richardTalk_2 { get{ return ScriptLocalization.Get("Events/richardTalk_2"); } }
			public static string richardTalk_3 { get{ return ScriptLocalization.Get("Events/richardTalk_3"); } }
			public static string richardTalk_4 { get{ return ScriptLocalization.Get("Events/richardTalk_4"); } }
			public static string richardTalk_5 { get{ return ScriptLocalization.Get("Events/richardTalk_5"); } }
			public static string richardTalk_6 { get{ return ScriptLocalization.Get("Events/richardTalk_6"); } }
			public static string richardTalk_7 { get{ return ScriptLocalization.Get("Events/richardTalk_7"); } }
			public static string richardTalk_8 { get{ return ScriptLocalization.Get("Events/richardTalk_8"); } }
			public static string richardTalk_9 { get{ return ScriptLocalization.Get("Events/richardTalk_9"); } }
		}

		/// <summary>
		/// Each Gui text is read on demand. A label filled once from one of these strings and then
		/// kept keeps the old language's text after a language change until the property is read
		/// again.
		/// </summary>
		public static class Gui
		{
			public static string burryBody { get{ return ScriptLocalization.Get("Gui/burryBody"); } }
			public static string dismantle { get{ return ScriptLocalization.Get("Gui/dismantle"); } }
			public static string eat { get{ return ScriptLocalization.Get("Gui/eat"); } }
			public static string eatBody { get{ return ScriptLocalization.Get("Gui/eatBody"); } }
			public static string fixObject { get{ return ScriptLocalization.Get("Gui/fixObject"); } }
			public static string flyAway { get{ return ScriptLocalization.Get("Gui/flyAway"); } }
			public static string kill { get{ return ScriptLocalization.Get("Gui/kill"); } }
			public static string learn { get{ return ScriptLocalization.Get("Gui/learn"); } }
			public static string learnBattery { get{ return ScriptLocalization.Get("Gui/learnBattery"); } }
			public static string learnElectro { get{ return ScriptLocalization.Get("Gui/learnElectro"); } }
			public static string learnFood { get{ return ScriptLocalization.Get("Gui/learnFood"); } }
			public static string learnWood { get{ return ScriptLocalization.Get("Gui/learnWood"); } }
			public static string rest { get{ return ScriptLocalization.Get("Gui/rest"); } }
			public static string stop { get{ return ScriptLocalization.Get("Gui/stop"); } }
			/// <summary>
			/// timeX1 and timeX4 are two separate terms. The getters return only text and carry no
			/// number; the 1 and the 4 exist only in the key names.
			/// </summary>
			public static string timeX1 { get{ return ScriptLocalization.Get("Gui/timeX1"); } }
			public static string timeX4 { get{ return ScriptLocalization.Get("Gui/timeX4"); } }
			public static string upgradeObject { get{ return ScriptLocalization.Get("Gui/upgradeObject"); } }
			public static string work { get{ return ScriptLocalization.Get("Gui/work"); } }
			public static string workBattery { get{ return ScriptLocalization.Get("Gui/workBattery"); } }
			public static string workElectro { get{ return ScriptLocalization.Get("Gui/workElectro"); } }
			public static string workFood { get{ return ScriptLocalization.Get("Gui/workFood"); } }
			public static string workWood { get{ return ScriptLocalization.Get("Gui/workWood"); } }
		}

		/// <summary>
		/// Help reuses some names found in other categories, such as back, which also exists in
		/// Menu. Because the key prefixes differ, Help.back reads Help/back and Menu.back reads
		/// Menu/back, two terms that can be translated differently. Picking the wrong category is
		/// not caught by the compiler, since both compile and both return strings.
		/// </summary>
		public static class Help
		{
			public static string accept { get{ return ScriptLocalization.Get("Help/accept"); } }
			public static string activePause { get{ return ScriptLocalization.Get("Help/activePause"); } }
			public static string back { get{ return ScriptLocalization.Get("Help/back"); } }
			public static string cancel { get{ return ScriptLocalization.Get("Help/cancel"); } }
			public static string choose { get{ return ScriptLocalization.Get("Help/choose"); } }
			public static string confirm { get{ return ScriptLocalization.Get("Help/confirm"); } }
			public static string fastForward { get{ return ScriptLocalization.Get("Help/fastForward"); } }
			public static string menuNavigation { get{ return ScriptLocalization.Get("Help/menuNavigation"); } }
			public static string moveCamera { get{ return ScriptLocalization.Get("Help/moveCamera"); } }
			public static string nextObject { get{ return ScriptLocalization.Get("Help/nextObject"); } }
			public static string pause { get{ return ScriptLocalization.Get("Help/pause"); } }
			public static string previousObject { get{ return ScriptLocalization.Get("Help/previousObject"); } }
			public static string undo { get{ return ScriptLocalization.Get("Help/undo"); } }
			public static string zoomIn { get{ return ScriptLocalization.Get("Help/zoomIn"); } }
			public static string zoomOut { get{ return ScriptLocalization.Get("Help/zoomOut"); } }
		}

		/// <summary>
		/// This is the largest category. The entries starting with capital letters come before
		/// achievements because ordinal sorting puts every uppercase letter before every lowercase
		/// one; this affects only the listing order. The language-name entries are ordinary terms
		/// and go through the same lookup as any other key.
		/// </summary>
		public static class Menu
		{
			public static string Chinese { get{ return ScriptLocalization.Get("Menu/Chinese"); } }
			public static string Czech { get{ return ScriptLocalization.Get("Menu/Czech"); } }
			public static string English { get{ return ScriptLocalization.Get("Menu/English"); } }
			public static string French { get{ return ScriptLocalization.Get("Menu/French"); } }
			public static string German { get{ return ScriptLocalization.Get("Menu/German"); } }
			public static string Hungarian { get{ return ScriptLocalization.Get("Menu/Hungarian"); } }
			public static string Italian { get{ return ScriptLocalization.Get("Menu/Italian"); } }
			public static string Japanese { get{ return ScriptLocalization.Get("Menu/Japanese"); } }
			public static string Korean { get{ return ScriptLocalization.Get("Menu/Korean"); } }
			/// <summary>
			/// MenuResetSurvival sits among the language names because its key starts with an
			/// uppercase M. The similar menuResetProgress and menuResetStory start lowercase and
			/// appear further down. Each literal must keep its exact letter case, because changing
			/// the case produces a different key string.
			/// </summary>
			public static string MenuResetSurvival { get{ return ScriptLocalization.Get("Menu/MenuResetSurvival"); } }
			public static string Polish { get{ return ScriptLocalization.Get("Menu/Polish"); } }
			public static string Portuguese { get{ return ScriptLocalization.Get("Menu/Portuguese"); } }
			public static string Russian { get{ return ScriptLocalization.Get("Menu/Russian"); } }
			public static string Spanish { get{ return ScriptLocalization.Get("Menu/Spanish"); } }
			public static string achievements { get{ return ScriptLocalization.Get("Menu/achievements"); } }
			public static string adsBought { get{ return ScriptLocalization.Get("Menu/adsBought"); } }
			public static string adsPlay { get{ return ScriptLocalization.Get("Menu/adsPlay"); } }
			/// <summary>
			/// back and backToMenu are unrelated terms despite the shared prefix. Each getter
			/// builds its key from its own full name, so neither falls back on the other.
			/// </summary>
			public static string back { get{ return ScriptLocalization.Get("Menu/back"); } }
			public static string backToMenu { get{ return ScriptLocalization.Get("Menu/backToMenu"); } }
			public static string confirmationAsk { get{ return ScriptLocalization.Get("Menu/confirmationAsk"); } }
			public static string continueGame { get{ return ScriptLocalization.Get("Menu/continueGame"); } }
			public static string creative_easy { get{ return ScriptLocalization.Get("Menu/creative_easy"); } }
			public static string creative_hard { get{ return ScriptLocalization.Get("Menu/creative_hard"); } }
			public static string creative_medium { get{ return ScriptLocalization.Get("Menu/creative_medium"); } }
			/// <summary>
			/// Title and subtitle pairs such as dailyRewardTitle and dailyRewardSubtitle are
			/// separate terms. Showing a full pair costs two independent calls to Get.
			/// </summary>
			public static string dailyRewardSubtitle { get{ return ScriptLocalization.Get("Menu/dailyRewardSubtitle"); } }
			public static string dailyRewardTitle { get{ return ScriptLocalization.Get("Menu/dailyRewardTitle"); } }
			public static string diamondsBought { get{ return ScriptLocalization.Get("Menu/diamondsBought"); } }
			public static string difficulty { get{ return ScriptLocalization.Get("Menu/difficulty"); } }
			public static string easy { get{ return ScriptLocalization.Get("Menu/easy"); } }
			public static string exit { get{ return ScriptLocalization.Get("Menu/exit"); } }
			public static string exitGame { get{ return ScriptLocalization.Get("Menu/exitGame"); } }
			public static string facebook { get{ return ScriptLocalization.Get("Menu/facebook"); } }
			public static string fullScreen { get{ return ScriptLocalization.Get("Menu/fullScreen"); } }
			public static string hard { get{ return ScriptLocalization.Get("Menu/hard"); } }
			public static string help { get{ return ScriptLocalization.Get("Menu/help"); } }
			public static string language { get{ return ScriptLocalization.Get("Menu/language"); } }
			public static string leaderboard { get{ return ScriptLocalization.Get("Menu/leaderboard"); } }
			public static string medium { get{ return ScriptLocalization.Get("Menu/medium"); } }
			public static string menuResetProgress { get{ return ScriptLocalization.Get("Menu/menuResetProgress"); } }
			public static string menuResetStory { get{ return ScriptLocalization.Get("Menu/menuResetStory"); } }
			public static string menuShop { get{ return ScriptLocalization.Get("Menu/menuShop"); } }
			public static string newGame { get{ return ScriptLocalization.Get("Menu/newGame"); } }
			public static string newGameAsk { get{ return ScriptLocalization.Get("Menu/newGameAsk"); } }
			public static string no { get{ return ScriptLocalization.Get("Menu/no"); } }
			public static string normal { get{ return ScriptLocalization.Get("Menu/normal"); } }
			public static string notifications { get{ return ScriptLocalization.Get("Menu/notifications"); } }
			public static string off { get{ return ScriptLocalization.Get("Menu/off"); } }
			public static string ok { get{ return ScriptLocalization.Get("Menu/ok"); } }
			public static string on { get{ return ScriptLocalization.Get("Menu/on"); } }
			public static string playForFreeSubtitle { get{ return ScriptLocalization.Get("Menu/playForFreeSubtitle"); } }
			public static string playForFreeTitle { get{ return ScriptLocalization.Get("Menu/playForFreeTitle"); } }
			public static string powerSaving { get{ return ScriptLocalization.Get("Menu/powerSaving"); } }
			public static string purchaseRevive { get{ return ScriptLocalization.Get("Menu/purchaseRevive"); } }
			public static string purchaseSucceedTitle { get{ return ScriptLocalization.Get("Menu/purchaseSucceedTitle"); } }
			public static string rateUsSubtitle { get{ return ScriptLocalization.Get("Menu/rateUsSubtitle"); } }
			public static string rateUsTitle { get{ return ScriptLocalization.Get("Menu/rateUsTitle"); } }
			public static string resolution { get{ return ScriptLocalization.Get("Menu/resolution"); } }
			/// <summary>
			/// resourcesElectroAdded is a different term from the top-level sentence key about
			/// electro-wastes. The two are not linked here, so editing one translation leaves the
			/// other as it is.
			/// </summary>
			public static string resourcesElectroAdded { get{ return ScriptLocalization.Get("Menu/resourcesElectroAdded"); } }
			public static string resourcesFoodAdded { get{ return ScriptLocalization.Get("Menu/resourcesFoodAdded"); } }
			public static string resourcesWoodAdded { get{ return ScriptLocalization.Get("Menu/resourcesWoodAdded"); } }
			public static string restorePurchase { get{ return ScriptLocalization.Get("Menu/restorePurchase"); } }
			public static string reviveBought { get{ return ScriptLocalization.Get("Menu/reviveBought"); } }
			public static string screen { get{ return ScriptLocalization.Get("Menu/screen"); } }
			public static string settings { get{ return ScriptLocalization.Get("Menu/settings"); } }
			public static string share { get{ return ScriptLocalization.Get("Menu/share"); } }
			/// <summary>
			/// shareMessage1 has no underscore before its digit, while series such as dialog_1 do.
			/// Each key literal must copy its own name's style exactly, or it becomes a different
			/// key.
			/// </summary>
			public static string shareMessage1 { get{ return ScriptLocalization.Get("Menu/shareMessage1"); } }
			public static string shareMessage2 { get{ return ScriptLocalization.Get("Menu/shareMessage2"); } }
			public static string shopBuy { get{ return ScriptLocalization.Get("Menu/shopBuy"); } }
			public static string shopBuyDiamonds { get{ return ScriptLocalization.Get("Menu/shopBuyDiamonds"); } }
			public static string shopHideAds { get{ return ScriptLocalization.Get("Menu/shopHideAds"); } }
			public static string shopMore { get{ return ScriptLocalization.Get("Menu/shopMore"); } }
			public static string shopResourcesSubtitle { get{ return ScriptLocalization.Get("Menu/shopResourcesSubtitle"); } }
			public static string shopResourcesTitle { get{ return ScriptLocalization.Get("Menu/shopResourcesTitle"); } }
			public static string shopUnlockStory { get{ return ScriptLocalization.Get("Menu/shopUnlockStory"); } }
			public static string storyBought { get{ return ScriptLocalization.Get("Menu/storyBought"); } }
			public static string storyLockedMessage { get{ return ScriptLocalization.Get("Menu/storyLockedMessage"); } }
			public static string storyLockedTitle { get{ return ScriptLocalization.Get("Menu/storyLockedTitle"); } }
			public static string storyMode { get{ return ScriptLocalization.Get("Menu/storyMode"); } }
			public static string survival { get{ return ScriptLocalization.Get("Menu/survival"); } }
			public static string tapToStart { get{ return ScriptLocalization.Get("Menu/tapToStart"); } }
			public static string voiceOvers { get{ return ScriptLocalization.Get("Menu/voiceOvers"); } }
			public static string volume { get{ return ScriptLocalization.Get("Menu/volume"); } }
			public static string window { get{ return ScriptLocalization.Get("Menu/window"); } }
			public static string yes { get{ return ScriptLocalization.Get("Menu/yes"); } }
		}

		/// <summary>
		/// Names holds one term per key. Nothing in this code ties a Names entry to the story class
		/// with a matching name, so any code pairing the two has to do so itself.
		/// </summary>
		public static class Names
		{
			public static string anna { get{ return ScriptLocalization.Get("Names/anna"); } }
			public static string desmond { get{ return ScriptLocalization.Get("Names/desmond"); } }
			public static string jacob { get{ return ScriptLocalization.Get("Names/jacob"); } }
			public static string john { get{ return ScriptLocalization.Get("Names/john"); } }
			public static string juliett { get{ return ScriptLocalization.Get("Names/juliett"); } }
			public static string kate { get{ return ScriptLocalization.Get("Names/kate"); } }
			public static string mark { get{ return ScriptLocalization.Get("Names/mark"); } }
			public static string richard { get{ return ScriptLocalization.Get("Names/richard"); } }
		}

		/// <summary>
		/// Paired states such as leftEngineBroken and leftEngineFixed are separate terms. This code
		/// holds no state, so choosing between them is up to the caller.
		/// </summary>
		public static class Notifications
		{
			public static string coldOutside { get{ return ScriptLocalization.Get("Notifications/coldOutside"); } }
			public static string coldShelter { get{ return ScriptLocalization.Get("Notifications/coldShelter"); } }
			public static string feelsBad { get{ return ScriptLocalization.Get("Notifications/feelsBad"); } }
			public static string isCold { get{ return ScriptLocalization.Get("Notifications/isCold"); } }
			public static string isDead { get{ return ScriptLocalization.Get("Notifications/isDead"); } }
			public static string isFull { get{ return ScriptLocalization.Get("Notifications/isFull"); } }
			public static string leftEngineBroken { get{ return ScriptLocalization.Get("Notifications/leftEngineBroken"); } }
			public static string leftEngineFixed { get{ return ScriptLocalization.Get("Notifications/leftEngineFixed"); } }
			public static string needFix { get{ return ScriptLocalization.Get("Notifications/needFix"); } }
			public static string needFood { get{ return ScriptLocalization.Get("Notifications/needFood"); } }
			public static string needRest { get{ return ScriptLocalization.Get("Notifications/needRest"); } }
			public static string noPower { get{ return ScriptLocalization.Get("Notifications/noPower"); } }
			public static string powerModuleBroken { get{ return ScriptLocalization.Get("Notifications/powerModuleBroken"); } }
			public static string powerModuleFixed { get{ return ScriptLocalization.Get("Notifications/powerModuleFixed"); } }
			public static string powerplantBroken { get{ return ScriptLocalization.Get("Notifications/powerplantBroken"); } }
			public static string rightEngineBroken { get{ return ScriptLocalization.Get("Notifications/rightEngineBroken"); } }
			public static string rightEngineFixed { get{ return ScriptLocalization.Get("Notifications/rightEngineFixed"); } }
			public static string shipReady { get{ return ScriptLocalization.Get("Notifications/shipReady"); } }
			public static string stormExpected { get{ return ScriptLocalization.Get("Notifications/stormExpected"); } }
		}

		/// <summary>
		/// Each Story_ class has the same fifteen properties, dialog_1 through dialog_15, and
		/// differs only in its key prefix. The prefix is the class name, so dialog_3 here reads
		/// this class name, a slash and dialog_3.
		/// </summary>
		public static class Story_Anna
		{
			public static string dialog_1 { get{ return ScriptLocalization.Get("Story_Anna/dialog_1"); } }
			/// <summary>
			/// dialog_10 follows dialog_1 and precedes dialog_2 because the list is in string
			/// order, not numeric order. Counted out, the fifteen keys run from dialog_1 to
			/// dialog_15 without gaps.
			/// </summary>
			public static string dialog_10 { get{ return ScriptLocalization.Get("Story_Anna/dialog_10"); } }
			public static string dialog_11 { get{ return ScriptLocalization.Get("Story_Anna/dialog_11"); } }
			public static string dialog_12 { get{ return ScriptLocalization.Get("Story_Anna/dialog_12"); } }
			public static string dialog_13 { get{ return ScriptLocalization.Get("Story_Anna/dialog_13"); } }
			public static string dialog_14 { get{ return ScriptLocalization.Get("Story_Anna/dialog_14"); } }
			public static string dialog_15 { get{ return ScriptLocalization.Get("Story_Anna/dialog_15"); } }
			public static string dialog_2 { get{ return ScriptLocalization.Get("Story_Anna/dialog_2"); } }
			public static string dialog_3 { get{ return ScriptLocalization.Get("Story_Anna/dialog_3"); } }
			public static string dialog_4 { get{ return ScriptLocalization.Get("Story_Anna/dialog_4"); } }
			public static string dialog_5 { get{ return ScriptLocalization.Get("Story_Anna/dialog_5"); } }
			public static string dialog_6 { get{ return ScriptLocalization.Get("Story_Anna/dialog_6"); } }
			public static string dialog_7 { get{ return ScriptLocalization.Get("Story_Anna/dialog_7"); } }
			public static string dialog_8 { get{ return ScriptLocalization.Get("Story_Anna/dialog_8"); } }
			public static string dialog_9 { get{ return ScriptLocalization.Get("Story_Anna/dialog_9"); } }
		}

		/// <summary>
		/// The property names repeat across the story classes, so a call site must name the class.
		/// Importing two of these classes with using static and then writing dialog_1 alone is an
		/// ambiguous reference and does not compile.
		/// </summary>
		public static class Story_Desmond
		{
			public static string dialog_1 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_1"); } }
			public static string dialog_10 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_10"); } }
			public static string dialog_11 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_11"); } }
			public static string dialog_12 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_12"); } }
			public static string dialog_13 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_13"); } }
			public static string dialog_14 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_14"); } }
			public static string dialog_15 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_15"); } }
			public static string dialog_2 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_2"); } }
			public static string dialog_3 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_3"); } }
			public static string dialog_4 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_4"); } }
			public static string dialog_5 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_5"); } }
			public static string dialog_6 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_6"); } }
			public static string dialog_7 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_7"); } }
			public static string dialog_8 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_8"); } }
			public static string dialog_9 { get{ return ScriptLocalization.Get("Story_Desmond/dialog_9"); } }
		}

		/// <summary>
		/// There is no indexer for picking a line by number. Get with a key built from the class
		/// name, a slash, dialog_ and the number reaches the same term; for example, the number 12
		/// gives the prefix followed by /dialog_12. In these classes, numbers from 1 to 15 match a
		/// property.
		/// </summary>
		public static class Story_Jacob
		{
			public static string dialog_1 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_1"); } }
			public static string dialog_10 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_10"); } }
			public static string dialog_11 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_11"); } }
			public static string dialog_12 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_12"); } }
			public static string dialog_13 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_13"); } }
			public static string dialog_14 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_14"); } }
			public static string dialog_15 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_15"); } }
			public static string dialog_2 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_2"); } }
			public static string dialog_3 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_3"); } }
			public static string dialog_4 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_4"); } }
			public static string dialog_5 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_5"); } }
			public static string dialog_6 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_6"); } }
			public static string dialog_7 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_7"); } }
			public static string dialog_8 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_8"); } }
			public static string dialog_9 { get{ return ScriptLocalization.Get("Story_Jacob/dialog_9"); } }
		}

		/// <summary>
		/// Each getter is a plain forwarding call with no caching, so reading all fifteen entries
		/// performs fifteen separate lookups.
		/// </summary>
		public static class Story_John
		{
			public static string dialog_1 { get{ return ScriptLocalization.Get("Story_John/dialog_1"); } }
			public static string dialog_10 { get{ return ScriptLocalization.Get("Story_John/dialog_10"); } }
			public static string dialog_11 { get{ return ScriptLocalization.Get("Story_John/dialog_11"); } }
			public static string dialog_12 { get{ return ScriptLocalization.Get("Story_John/dialog_12"); } }
			public static string dialog_13 { get{ return ScriptLocalization.Get("Story_John/dialog_13"); } }
			public static string dialog_14 { get{ return ScriptLocalization.Get("Story_John/dialog_14"); } }
			public static string dialog_15 { get{ return ScriptLocalization.Get("Story_John/dialog_15"); } }
			public static string dialog_2 { get{ return ScriptLocalization.Get("Story_John/dialog_2"); } }
			public static string dialog_3 { get{ return ScriptLocalization.Get("Story_John/dialog_3"); } }
			public static string dialog_4 { get{ return ScriptLocalization.Get("Story_John/dialog_4"); } }
			public static string dialog_5 { get{ return ScriptLocalization.Get("Story_John/dialog_5"); } }
			public static string dialog_6 { get{ return ScriptLocalization.Get("Story_John/dialog_6"); } }
			public static string dialog_7 { get{ return ScriptLocalization.Get("Story_John/dialog_7"); } }
			public static string dialog_8 { get{ return ScriptLocalization.Get("Story_John/dialog_8"); } }
			public static string dialog_9 { get{ return ScriptLocalization.Get("Story_John/dialog_9"); } }
		}

		/// <summary>
		/// The key prefix copies this class name exactly, including its spelling. Renaming the
		/// class without editing all fifteen literals would leave the keys pointing at the old
		/// prefix.
		/// </summary>
		public static class Story_Juliett
		{
			public static string dialog_1 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_1"); } }
			public static string dialog_10 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_10"); } }
			public static string dialog_11 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_11"); } }
			public static string dialog_12 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_12"); } }
			public static string dialog_13 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_13"); } }
			public static string dialog_14 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_14"); } }
			public static string dialog_15 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_15"); } }
			public static string dialog_2 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_2"); } }
			public static string dialog_3 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_3"); } }
			public static string dialog_4 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_4"); } }
			public static string dialog_5 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_5"); } }
			public static string dialog_6 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_6"); } }
			public static string dialog_7 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_7"); } }
			public static string dialog_8 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_8"); } }
			public static string dialog_9 { get{ return ScriptLocalization.Get("Story_Juliett/dialog_9"); } }
		}

		/// <summary>
		/// The layout is the same as in the other story classes. Adding a dialog_16 here means
		/// writing one more property and supplying a matching term, and nothing in this code makes
		/// the other classes follow suit.
		/// </summary>
		public static class Story_Kate
		{
			public static string dialog_1 { get{ return ScriptLocalization.Get("Story_Kate/dialog_1"); } }
			public static string dialog_10 { get{ return ScriptLocalization.Get("Story_Kate/dialog_10"); } }
			public static string dialog_11 { get{ return ScriptLocalization.Get("Story_Kate/dialog_11"); } }
			public static string dialog_12 { get{ return ScriptLocalization.Get("Story_Kate/dialog_12"); } }
			public static string dialog_13 { get{ return ScriptLocalization.Get("Story_Kate/dialog_13"); } }
			public static string dialog_14 { get{ return ScriptLocalization.Get("Story_Kate/dialog_14"); } }
			public static string dialog_15 { get{ return ScriptLocalization.Get("Story_Kate/dialog_15"); } }
			public static string dialog_2 { get{ return ScriptLocalization.Get("Story_Kate/dialog_2"); } }
			public static string dialog_3 { get{ return ScriptLocalization.Get("Story_Kate/dialog_3"); } }
			public static string dialog_4 { get{ return ScriptLocalization.Get("Story_Kate/dialog_4"); } }
			public static string dialog_5 { get{ return ScriptLocalization.Get("Story_Kate/dialog_5"); } }
			public static string dialog_6 { get{ return ScriptLocalization.Get("Story_Kate/dialog_6"); } }
			public static string dialog_7 { get{ return ScriptLocalization.Get("Story_Kate/dialog_7"); } }
			public static string dialog_8 { get{ return ScriptLocalization.Get("Story_Kate/dialog_8"); } }
			public static string dialog_9 { get{ return ScriptLocalization.Get("Story_Kate/dialog_9"); } }
		}

		/// <summary>
		/// Every key string here is a constant literal, so each getter always asks for the same
		/// term, and only the language active at read time changes the result.
		/// </summary>
		public static class Story_Mark
		{
			public static string dialog_1 { get{ return ScriptLocalization.Get("Story_Mark/dialog_1"); } }
			public static string dialog_10 { get{ return ScriptLocalization.Get("Story_Mark/dialog_10"); } }
			public static string dialog_11 { get{ return ScriptLocalization.Get("Story_Mark/dialog_11"); } }
			public static string dialog_12 { get{ return ScriptLocalization.Get("Story_Mark/dialog_12"); } }
			public static string dialog_13 { get{ return ScriptLocalization.Get("Story_Mark/dialog_13"); } }
			public static string dialog_14 { get{ return ScriptLocalization.Get("Story_Mark/dialog_14"); } }
			public static string dialog_15 { get{ return ScriptLocalization.Get("Story_Mark/dialog_15"); } }
			public static string dialog_2 { get{ return ScriptLocalization.Get("Story_Mark/dialog_2"); } }
			public static string dialog_3 { get{ return ScriptLocalization.Get("Story_Mark/dialog_3"); } }
			public static string dialog_4 { get{ return ScriptLocalization.Get("Story_Mark/dialog_4"); } }
			public static string dialog_5 { get{ return ScriptLocalization.Get("Story_Mark/dialog_5"); } }
			public static string dialog_6 { get{ return ScriptLocalization.Get("Story_Mark/dialog_6"); } }
			public static string dialog_7 { get{ return ScriptLocalization.Get("Story_Mark/dialog_7"); } }
			public static string dialog_8 { get{ return ScriptLocalization.Get("Story_Mark/dialog_8"); } }
			public static string dialog_9 { get{ return ScriptLocalization.Get("Story_Mark/dialog_9"); } }
		}

		/// <summary>
		/// Any further story class has to repeat the fifteen getters with its own prefix, since
		/// each accessor is a separate written property with its own literal.
		/// </summary>
		public static class Story_Richard
		{
			public static string dialog_1 { get{ return ScriptLocalization.Get("Story_Richard/dialog_1"); } }
			public static string dialog_10 { get{ return ScriptLocalization.Get("Story_Richard/dialog_10"); } }
			public static string dialog_11 { get{ return ScriptLocalization.Get("Story_Richard/dialog_11"); } }
			public static string dialog_12 { get{ return ScriptLocalization.Get("Story_Richard/dialog_12"); } }
			public static string dialog_13 { get{ return ScriptLocalization.Get("Story_Richard/dialog_13"); } }
			public static string dialog_14 { get{ return ScriptLocalization.Get("Story_Richard/dialog_14"); } }
			public static string dialog_15 { get{ return ScriptLocalization.Get("Story_Richard/dialog_15"); } }
			public static string dialog_2 { get{ return ScriptLocalization.Get("Story_Richard/dialog_2"); } }
			public static string dialog_3 { get{ return ScriptLocalization.Get("Story_Richard/dialog_3"); } }
			public static string dialog_4 { get{ return ScriptLocalization.Get("Story_Richard/dialog_4"); } }
			public static string dialog_5 { get{ return ScriptLocalization.Get("Story_Richard/dialog_5"); } }
			public static string dialog_6 { get{ return ScriptLocalization.Get("Story_Richard/dialog_6"); } }
			public static string dialog_7 { get{ return ScriptLocalization.Get("Story_Richard/dialog_7"); } }
			public static string dialog_8 { get{ return ScriptLocalization.Get("Story_Richard/dialog_8"); } }
			public static string dialog_9 { get{ return ScriptLocalization.Get("Story_Richard/dialog_9"); } }
		}

		/// <summary>
		/// Tutorial has numbered keys from tutorial_1 to tutorial_20 with no gaps, alongside named
		/// keys that carry no number.
		/// </summary>
		public static class Tutorial
		{
			public static string tutorial_1 { get{ return ScriptLocalization.Get("Tutorial/tutorial_1"); } }
			/// <summary>
			/// tutorial_10 to tutorial_19 sit between tutorial_1 and tutorial_2, and tutorial_20
			/// sits between tutorial_2 and tutorial_3. This comes from string ordering alone.
			/// </summary>
			public static string tutorial_10 { get{ return ScriptLocalization.Get("Tutorial/tutorial_10"); } }
			public static string tutorial_11 { get{ return ScriptLocalization.Get("Tutorial/tutorial_11"); } }
			public static string tutorial_12 { get{ return ScriptLocalization.Get("Tutorial/tutorial_12"); } }
			public static string tutorial_13 { get{ return ScriptLocalization.Get("Tutorial/tutorial_13"); } }
			public static string tutorial_14 { get{ return ScriptLocalization.Get("Tutorial/tutorial_14"); } }
			public static string tutorial_15 { get{ return ScriptLocalization.Get("Tutorial/tutorial_15"); } }
			public static string tutorial_16 { get{ return ScriptLocalization.Get("Tutorial/tutorial_16"); } }
			public static string tutorial_17 { get{ return ScriptLocalization.Get("Tutorial/tutorial_17"); } }
			public static string tutorial_18 { get{ return ScriptLocalization.Get("Tutorial/tutorial_18"); } }
			public static string tutorial_19 { get{ return ScriptLocalization.Get("Tutorial/tutorial_19"); } }
			public static string tutorial_2 { get{ return ScriptLocalization.Get("Tutorial/tutorial_2"); } }
			public static string tutorial_20 { get{ return ScriptLocalization.Get("Tutorial/tutorial_20"); } }
			public static string tutorial_3 { get{ return ScriptLocalization.Get("Tutorial/tutorial_3"); } }
			public static string tutorial_4 { get{ return ScriptLocalization.Get("Tutorial/tutorial_4"); } }
			public static string tutorial_5 { get{ return ScriptLocalization.Get("Tutorial/tutorial_5"); } }
			public static string tutorial_6 { get{ return ScriptLocalization.Get("Tutorial/tutorial_6"); } }
			public static string tutorial_7 { get{ return ScriptLocalization.Get("Tutorial/tutorial_7"); } }
			public static string tutorial_8 { get{ return ScriptLocalization.Get("Tutorial/tutorial_8"); } }
			public static string tutorial_9 { get{ return ScriptLocalization.Get("Tutorial/tutorial_9"); } }
			/// <summary>
			/// Named keys sort after all numbered ones because every letter follows every digit in
			/// ordinal order. They are not part of the numeric series, so code stepping through 1
			/// to 20 never reaches them.
			/// </summary>
			public static string tutorial_badCondition { get{ return ScriptLocalization.Get("Tutorial/tutorial_badCondition"); } }
			/// <summary>
			/// tutorial_character1 to tutorial_character4, coldOutside1 and 2, navigation1 and 2,
			/// and resources1 to 5 form small series within the named keys. Their digits follow
			/// directly with no underscore, unlike the main tutorial_ numbering.
			/// </summary>
			public static string tutorial_character1 { get{ return ScriptLocalization.Get("Tutorial/tutorial_character1"); } }
			public static string tutorial_character2 { get{ return ScriptLocalization.Get("Tutorial/tutorial_character2"); } }
			public static string tutorial_character3 { get{ return ScriptLocalization.Get("Tutorial/tutorial_character3"); } }
			public static string tutorial_character4 { get{ return ScriptLocalization.Get("Tutorial/tutorial_character4"); } }
			public static string tutorial_coldInside { get{ return ScriptLocalization.Get("Tutorial/tutorial_coldInside"); } }
			public static string tutorial_coldOutside1 { get{ return ScriptLocalization.Get("Tutorial/tutorial_coldOutside1"); } }
			public static string tutorial_coldOutside2 { get{ return ScriptLocalization.Get("Tutorial/tutorial_coldOutside2"); } }
			public static string tutorial_glitch { get{ return ScriptLocalization.Get("Tutorial/tutorial_glitch"); } }
			public static string tutorial_navigation1 { get{ return ScriptLocalization.Get("Tutorial/tutorial_navigation1"); } }
			public static string tutorial_navigation2 { get{ return ScriptLocalization.Get("Tutorial/tutorial_navigation2"); } }
			public static string tutorial_objectBroken { get{ return ScriptLocalization.Get("Tutorial/tutorial_objectBroken"); } }
			public static string tutorial_powerplantBroken { get{ return ScriptLocalization.Get("Tutorial/tutorial_powerplantBroken"); } }
			public static string tutorial_resources1 { get{ return ScriptLocalization.Get("Tutorial/tutorial_resources1"); } }
			public static string tutorial_resources2 { get{ return ScriptLocalization.Get("Tutorial/tutorial_resources2"); } }
			public static string tutorial_resources3 { get{ return ScriptLocalization.Get("Tutorial/tutorial_resources3"); } }
			public static string tutorial_resources4 { get{ return ScriptLocalization.Get("Tutorial/tutorial_resources4"); } }
			public static string tutorial_resources5 { get{ return ScriptLocalization.Get("Tutorial/tutorial_resources5"); } }
			/// <summary>
			/// Like every accessor, this one returns the lookup result directly, with no null check
			/// or fallback, so whatever GetTranslation returns reaches the caller unchanged.
			/// </summary>
			public static string tutorial_upgrade { get{ return ScriptLocalization.Get("Tutorial/tutorial_upgrade"); } }
		}
	}
}
