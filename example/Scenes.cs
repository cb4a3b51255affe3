/*
 * Builds the example's scenes from code for the engine host. Program passes a scene name to Start,
 * which registers three builders by name, loads one and steps a frame. Each builder creates
 * inactive roots with small helpers (Obj, Root, Btn, Txt, Scr, Gun), adds and wires game
 * components, runs Fill on components whose remaining object fields are still empty, and activates
 * its roots last. MainMenu and SceneEp1 get the same UIManager screens from Common. ClearSaves is
 * read only when MainMenu creates a GameState.
 */
using System;
using System.Linq;
using System.Reflection;
using EngineHost;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The three scenes built in code as their scene files would: roots inactive, components added and
/// wired, then activated. Fill gives each still-unset GameObject, Transform or TextMesh field a blank
/// child (arrays four of them), standing in for missing art.
/// </summary>
public static class Scenes
{
	/// <summary>GameState.shouldClearPrefs of the MainMenu scene (its inspector value).</summary>
	public static bool ClearSaves;

	public static void Register()
	{
		// These names are the ones Program's command-line argument picks from; the shown code also
		// loads "MainMenu" and "SceneEp1" through Application.LoadLevel.
		Engine.RegisterScene("MainMenu", MainMenu);
		Engine.RegisterScene("Intro", Intro);
		Engine.RegisterScene("SceneEp1", SceneEp1);
	}

	/// <summary>Registers the scenes, loads one and runs its first frame.</summary>
	public static void Start(string scene)
	{
		// Registering comes first so that LoadScene can look up the builder by name.
		Register();
		Engine.LoadScene(scene);
		// Step runs the new scene's first frame before Program reads any command.
		Engine.Step();
	}

	static GameObject Obj(string n, Transform p = null, float x = 0, float y = 0, float z = 0, bool on = true)
	{
		var g = new GameObject(n);
		// The parent is set before the local position, so x, y and z are relative to the parent;
		// with no parent the object stays a root.
		if (p) g.transform.parent = p;
		g.transform.localPosition = new Vector3(x, y, z);
		// Activation comes last, after the parent and position are set.
		g.SetActive(on);
		return g;
	}
	/// <summary>
	/// Roots start inactive, so components added to them stay dormant until the builder has
	/// finished wiring and calls SetActive(true).
	/// </summary>
	static GameObject Root(string n, float x = 0, float y = 0, float z = 0) => Obj(n, null, x, y, z, false);
	static GameObject Btn(string n, Transform p, GameObject target, string msg, float x = 0, float y = 0, bool on = true)
	{
		// The button keeps the target object and the message name it is given, which are the pairs
		// Send-style wiring relies on.
		var b = Obj(n, p, x, y, 0, on).AddComponent<tk2dButton>();
		b.targetObject = target;
		b.messageName = msg;
		return b.gameObject;
	}
	static TextMesh Txt(string n, Transform p, string s = "", float x = 0, float y = 0)
	{
		var t = Obj(n, p, x, y).AddComponent<TextMesh>();
		t.text = s;
		return t;
	}
	// A screen: inactive at its hidden position (positionTarget[1]), shown at positionTarget[0].
	static AppearDisappearScript Scr(string n, Transform p, float y = 0, bool on = false)
	{
		// The screen starts at its hidden position, 1000 units above where it is shown. For
		// example, Topbar with y = 300 is shown at (0, 300, 0) and hidden at (0, 1300, 0).
		var g = Obj(n, p, 0, y + 1000, 0, on);
		var a = g.AddComponent<AppearDisappearScript>();
		a.positionTarget = new[] { new Vector3(0, y, 0), new Vector3(0, y + 1000, 0) };
		return a;
	}
	static T Fill<T>(T c) where T : Component
	{
		// Walks each type from the component's own type up to MonoBehaviour and looks at the
		// public instance fields declared on that type.
		for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				var e = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				// Skips fields that are already set and fields whose type, or element type for
				// arrays, is not GameObject, Transform or TextMesh. Filling after wiring therefore
				// leaves hand-set fields alone.
				if (f.GetValue(c) != null || e != typeof(GameObject) && e != typeof(Transform) && e != typeof(TextMesh)) continue;
				object Make(string n)
				{
					var g = Obj(n, c.transform);
					// Each blank is a new child of the component's object, named after the field,
					// and returned as the kind of value the field holds.
					return e == typeof(GameObject) ? g : e == typeof(Transform) ? g.transform : g.AddComponent<TextMesh>();
				}
				if (!f.FieldType.IsArray) { f.SetValue(c, Make(f.Name)); continue; }
				var a = Array.CreateInstance(e, 4);
				// An array field gets four blanks named with the field name plus an index, for
				// example hints0 to hints3 for a field called hints.
				for (int i = 0; i < 4; i++) a.SetValue(Make(f.Name + i), i);
				f.SetValue(c, a);
			}
		return c;
	}
	static Cannon Gun(string n, Transform p, string bullet, float y = 0)
	{
		var c = Obj(n, p, 0, y).AddComponent<Cannon>();
		// The bullet template is an inactive child, so it never shows or moves itself; Cannon
		// instantiates copies of it and activates each copy.
		c.bullet = Obj(bullet, c.transform, 0, 0, 0, false);
		return c;
	}

	// The top bar with its back button, and the purchase views both UIs share.
	static void Common(UIManager m, GameObject ui)
	{
		var t = ui.transform;
		m.Background = Scr("Background", t);
		m.Topbar = Scr("Topbar", t, 300);
		var tb = m.Topbar.gameObject.AddComponent<TopbarCallbacks>();
		// The back button sends its message to the Topbar object, which holds the TopbarCallbacks
		// component.
		tb.backButton = Btn("BackButton", tb.transform, tb.gameObject, "OnBackButtonPressed", -400);
		m.CashPurchaseView = Scr("InAppScreen", t);
		var ih = m.CashPurchaseView.gameObject.AddComponent<InAppScreenHandler>();
		ih.currentCurrency = Txt("CurrentCash", ih.transform, "", 0, 200);
		// Eight offer buttons are spaced 100 units apart at x = i * 100 - 450, which runs from
		// -350 for Offer1 to 350 for Offer8, each with the message "Offer" + i + "Selected".
		for (int i = 1; i <= 8; i++) Btn("Offer" + i, ih.transform, ih.gameObject, "Offer" + i + "Selected", i * 100 - 450);
		Btn("RemoveAds", ih.transform, ih.gameObject, "removeAdsSelected", 0, -200);
		Btn("InAppBack", ih.transform, ih.gameObject, "BackButtonPressed", -400, 200);
		m.CoinPurchaseView = Scr("CoinPurchase", t);
		m.EnergyRefillDialog = Scr("EnergyRefill", t);
	}

	static void MainMenu()
	{
		// GameState and ServerCallHandler are created only when no GameState is found, so loading
		// MainMenu again does not add a second one.
		if (!Object.FindObjectOfType<GameState>())
		{
			var gs = Root("GameState");
			// Sets the clear-saves flag before the root is activated, so the component has it on
			// its first active frame.
			gs.AddComponent<GameState>().shouldClearPrefs = ClearSaves;
			gs.AddComponent<ServerCallHandler>();
			gs.SetActive(true);
		}
		// The ad manager follows the same rule: it is created only when none is found.
		if (!Object.FindObjectOfType<UpsightAdmanager>())
		{
			var up = Root("Upsight");
			var ad = up.AddComponent<UpsightAdmanager>();
			ad.androidAppToken = "example-android-token";
			ad.androidAppSecret = "example-android-secret";
			ad.iosAppToken = "example-ios-token";
			ad.iosAppSecret = "example-ios-secret";
			up.SetActive(true);
		}

		var prefabs = Root("Prefabs");
		var rockets = Enumerable.Range(1, 4).Select(i => Obj("Rocket" + i, prefabs.transform)).ToArray();
		// Every rocket prefab gets a "Fire Spray" child.
		foreach (var r in rockets) Obj("Fire Spray", r.transform);
		var bombs = Enumerable.Range(1, 4).Select(i => Obj("Bomb" + i, prefabs.transform)).ToArray();

		var ui = Root("UI");
		var t = ui.transform;
		var m = ui.AddComponent<UIManager>();
		Common(m, ui);

		m.MainMenu = Scr("MainMenu", t);
		var mm = m.MainMenu.transform;
		string[] menu = { "GotoWorkshop", "GotoStore", "GotoLevelSelection", "ShowOptions", "ShowAchievement" };
		// Button names drop the four-letter verb: "GotoWorkshop" gives "WorkshopButton" and
		// "ShowOptions" gives "OptionsButton". The buttons stack downward at y = 200, 100, 0, -100
		// and -200, and each one messages the UI root.
		for (int i = 0; i < menu.Length; i++) Btn(menu[i].Substring(4) + "Button", mm, ui, menu[i], 0, 200 - i * 100);
		m.promoButton = Btn("PromoButton", mm, ui, "GotoStore", 300, 200);
		Txt("Countdown", m.promoButton.transform);
		m.label = Txt("PromoLabel", mm, "Special offer", 300, 250).gameObject;
		m.promoSticker = Obj("PromoSticker", mm, 350, 250);
		var fb = Obj("FacebookShare", mm, 300, -200).AddComponent<facebookshare>();
		fb.FB_Login_Button = Btn("LoginButton", fb.transform, fb.gameObject, "onFBLoginButtonPressed");
		fb.FB_share_Button = Btn("ShareButton", fb.transform, fb.gameObject, "OnFBSharePressed");

		var w = Scr("Workshop", t).gameObject;
		// Scr returned the AppearDisappearScript, but the code kept only its GameObject, so it
		// fetches the script again here.
		m.WorkshopScreen = w.GetComponent<AppearDisappearScript>();
		var wm = w.AddComponent<WorkshopUIManager>();
		var pp = Btn("PlayButton", w.transform, ui, "GotoLevelSelection", 300, -300).AddComponent<PositionPlay>();
		pp.extraSlotsPosition = new Vector3(400, -300, 0);
		pp.otherPosition = new Vector3(300, -300, 0);
		wm.PlayButton = pp.GetComponent<tk2dButton>();
		wm.Helis = new[] { "LittleBird", "Kawasaki", "Hind", "Apache" }.Select(n => Obj(n, w.transform)).ToArray();
		// HeliParent holds the same four objects as Helis, as transforms.
		wm.HeliParent = wm.Helis.Select(h => h.transform).ToArray();
		wm.RocketPrefabs = rockets;
		wm.BombPrefabs = bombs;
		// Fill runs after the play button, helis and prefabs are assigned, so only the remaining
		// fields get blanks.
		Fill(wm);
		Fill(w.AddComponent<MenusTutorialManager>());

		m.StoreScreen = Scr("Store", t);
		Fill(m.StoreScreen.gameObject.AddComponent<StoreUIManager>());

		m.LevelScreen = Scr("Levels", t);
		var ls = m.LevelScreen.gameObject.AddComponent<LevelsScroll>();
		ls.spacing = 150;
		ls.content = Obj("LevelContent", ls.transform).transform;
		ls.gameObject.AddComponent<LevelButtonsInitializer>().locks =
			Enumerable.Range(1, 12).Select(i => Obj("Lock" + i, ls.content, (i - 1) * 150)).ToArray();

		m.OptionsDialog = Scr("Options", t);
		m.AchievementScreen = Scr("Achievements", t);

		// The arsenal is a plain, always-active object, not a sliding screen.
		var ar = Obj("Arsenal", t, 0, -350);
		var ah = ar.AddComponent<ArsenalHandler>();
		ah.cashLabel = Txt("Cash", ar.transform, "", -200);
		ah.coinsLabel = Txt("Coins", ar.transform, "", -100);
		var ch = ar.AddComponent<ConsumableHandler>();
		ch.arsenalHandler = ah;
		ch.BombsCount = Txt("Bombs", ar.transform, "", 0);
		ch.coinBombsCount = Txt("CoinBombs", ar.transform, "", 100);
		ch.ShieldCount = Txt("Shields", ar.transform, "", 200);
		// The consumables handler is linked to the shared cash purchase screen that Common built.
		ch.inAppScreen = m.CashPurchaseView.gameObject;
		ch.refillPopup = Obj("RefillPopup", ar.transform, 0, 100);
		// The refill button targets the Arsenal object, because ConsumableHandler lives there and
		// not on the popup.
		Btn("RefillButton", ch.refillPopup.transform, ar, "onRefillPressed");
		Fill(ch);

		// Activating the UI root wakes the whole menu tree at once, after every field has been
		// set.
		ui.SetActive(true);
	}

	static void Intro()
	{
		var g = Root("IntroManager");
		var t = g.transform;
		var im = g.AddComponent<IntroCutsceneManager>();
		// The fader starts disabled; while it is enabled it lowers every sprite's alpha under this
		// object, which would fade the intro from its first frame.
		g.AddComponent<FadeOutAllSprites>().enabled = false;
		im.delays = new[] { 1f, 1f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 1f, 1f };
		im.enemyDelays = new[] { 0.5f, 1f, 1f };
		im.playerGun = Gun("PlayerGun", t, "Bullet", -200);
		// There are three enemies, all inactive, at x = -100, 0 and 100 and y = 200, matching the
		// three entries of enemyDelays.
		im.enemies = Enumerable.Range(1, 3).Select(i => Obj("Enemy" + i, t, i * 100 - 200, 200, 0, false)).ToArray();
		foreach (var e in im.enemies) e.AddComponent<Enemy>();
		im.teleportaionAnimationsContainer = Obj("Teleports", t).transform;
		for (int i = 1; i <= 5; i++) Obj("Teleport" + i, im.teleportaionAnimationsContainer, i * 100 - 300, 0, 0, false);
		// Backdrops sit at z = 10, behind the scene, and the black overlay sits at z = -10, in
		// front of it.
		im.backgrounds = Enumerable.Range(1, 2).Select(i => Obj("Backdrop" + i, t, 0, 0, 10)).ToArray();
		foreach (var b in im.backgrounds) b.AddComponent<tk2dSprite>();
		Obj("Ground", t, 0, -300).AddComponent<tk2dSprite>();
		im.black = Obj("Black", t, 0, 0, -10).AddComponent<tk2dSprite>();
		// The black overlay starts fully transparent.
		im.black.color = new Color(0, 0, 0, 0);
		im.text = Obj("Text", t, 0, 0, 0, false);
		im.messageContainer = Obj("Messages", t, 0, 0, 0, false);
		im.message = new[] { "Base, this is Eagle One.", "Hostiles inbound.", "Get to the chopper!" };
		// Three text lines match the three messages, at y = 50, 0 and -50 inside the inactive
		// message container.
		im.txtMessage = Enumerable.Range(1, 3).Select(i => Txt("Message" + i, im.messageContainer.transform, "", 0, 100 - i * 50)).ToArray();
		im.playButton = Btn("PlayButton", t, g, "onPlayButtonPressed", 0, -200, false);
		g.SetActive(true);
	}

	static void SceneEp1()
	{
		var ui = Root("UI");
		var t = ui.transform;
		var m = ui.AddComponent<UIManager>();
		Common(m, ui);
		// The pause panel starts active but at its hidden position.
		m.Pause = Scr("Pause", t, 0, true);
		m.Pause.gameObject.AddComponent<PauseCallbacks>();
		Btn("ResumeButton", m.Pause.transform, ui, "GotoMainMenu", 0, 100);
		Btn("ShopButton", m.Pause.transform, ui, "GotoCashPurchase", 0, -100);
		m.FailComplete = Scr("FailComplete", t);
		var fc = m.FailComplete.gameObject;
		// Fill returns the component, so the filled FailCompleteUIManager can be stored directly
		// on UIManager.
		m._FailCompleteUIManager = Fill(fc.AddComponent<FailCompleteUIManager>());
		var fb = fc.AddComponent<facebookshare>();
		fb.FB_Login_Button = Btn("LoginButton", fc.transform, fc, "onFBLoginButtonPressed", -200, -300);
		fb.FB_share_Button = Btn("ShareButton", fc.transform, fc, "OnFBSharePressed", -200, -300);
		Btn("ContinueButton", fc.transform, fc, "OnContinuePressed", 200, -300);
		var pb = Btn("PauseButton", t, null, "OnPausePressed", 400, 300);
		// The pause button's target has to be the button itself, because PauseScript, which has
		// OnPausePressed, is added to it below; the object does not exist yet when Btn needs a
		// target.
		pb.GetComponent<tk2dButton>().targetObject = pb;
		pb.AddComponent<PauseScript>();

		var cam = Root("Camera", 0, 10, -20);
		cam.AddComponent<NewCameraController>();

		var player = Root("Player", 0, 0, 10);
		// Turns the player 90 degrees about the vertical axis.
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		var tm = player.AddComponent<helicopterTestMovement>();
		var target = Obj("Target", player.transform);
		tm.Fire = Obj("Fire", player.transform, 0, 0, 0, false);
		tm.Splinters = Obj("Splinters", player.transform, 0, 0, 0, false);
		var heli = Root("Heli");
		var hc = heli.AddComponent<NewHelicopterController>();
		hc.helicopterBody = Obj("Body", heli.transform).transform;
		hc.helicopterMainRotor = Obj("MainRotor", heli.transform, 0, 1).transform;
		hc.helicopterRearRotor = Obj("RearRotor", heli.transform, 0, 0.5f, -3).transform;
		tm.RotorRotationScript = hc.helicopterMainRotor.gameObject.AddComponent<RotorRotation>();
		Obj("Blade", hc.helicopterMainRotor, 2);
		Obj("TailBlade", hc.helicopterRearRotor, 0, 1);
		Obj("Skid", hc.helicopterBody, 1);
		hc.target = target.transform;
		// The helicopter controller is given the player's Target child, with a height of 2 and a
		// distance of 6.
		hc.height = 2;
		hc.distance = 6;

		const int pieces = 3;
		var paths = Root("Paths", 0, 5, 20);
		var main = Obj("MainSource", paths.transform);
		// The four main points are the corners of an 8 by 4 rectangle: (-4, 0), (4, 0), (-4, 4)
		// and (4, 4).
		for (int i = 0; i < 4; i++) Obj("M" + (i + 1), main.transform, i % 2 * 8 - 4, i / 2 * 4);
		for (int p = 1; p <= pieces; p++)
		{
			// The paths sit at x = -6, 0 and 6. Each one has three points at (-1, -2), (0, 0) and
			// (1, 2).
			var path = Obj("Path" + p, paths.transform, p * 6 - 12);
			for (int i = 0; i < 3; i++) Obj("P" + p + "_" + (i + 1), path.transform, i - 1, i * 2 - 2);
		}
		var boss = Root("Boss", 0, 5, 20);
		boss.AddComponent<DeformerScript>().source = paths;
		var rm = boss.AddComponent<RandomMovement>();
		rm.time = 2;
		rm.startFromFirstPoint = true;
		for (int p = 1; p <= pieces; p++)
		{
			// The pieces sit at x = -2, 0 and 2. Each one gets a disabled collider, a hull and a
			// cannon whose bullet template is named "Bullet" plus the piece number.
			var piece = Obj("Piece" + p, boss.transform, p * 2 - 4);
			piece.AddComponent<Collider>().enabled = false;
			Obj("Hull" + p, piece.transform);
			Gun("Gun" + p, piece.transform, "Bullet" + p, -1);
		}

		var timer = Root("Timer");
		timer.AddComponent<CustomTimerScript>();

		// The roots are activated in this order, after every builder step above has finished.
		foreach (var r in new[] { ui, cam, player, heli, paths, boss, timer }) r.SetActive(true);
	}
}
