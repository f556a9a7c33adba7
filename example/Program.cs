// The start: does the engine's part for one play-through and no more. Each scene is built in code as its scene
// file would hold it, with the inspector values set; frames are stepped, the buttons' handlers are called as the
// UI would call them, the trigger message is delivered, and the scene the code asks for is opened next.
// Each printed line is read back from the objects, PlayerPrefs and the recorded scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Collects every message sent to Application.logMessageReceived. EngineHost.Call and Advance
	/// log exceptions thrown by a behaviour instead of letting them end the run, so those errors
	/// surface only here, and Main prints them at the end.
	/// </summary>
	static readonly List<string> log = new List<string>();

	static void Main()
	{
		// Reset must run before the handler is added, because Reset calls ClearLogListeners and
		// would drop it. It also gives PlayerPrefs a fresh empty folder, so every key starts at
		// its default.
		EngineHost.Reset();
		Application.logMessageReceived += (message, stack, type) => log.Add(message);
		// Maps a scene name to the method that builds that scene. A name with no entry here, such
		// as MainMenu, ends the run.
		Dictionary<string, Action> scenes = new Dictionary<string, Action>
		{
			{ "LevelSelection_New", LevelSelection }, { "GunSelection", GunSelectionScene },
			{ "BeachScene", BeachScene }, { "GameOver", GameOverScene }
		};
		string scene = "LevelSelection_New";
		while (scene != null && scenes.ContainsKey(scene))
		{
			// The load count is taken before the scene is built, so the loop can tell afterwards
			// whether this scene called LoadLevel.
			int loads = EngineHost.loadedScenes.Count;
			// Destroys the root objects not kept on load, together with their children, so each
			// builder starts from an empty scene.
			EngineHost.ClearScene();
			scenes[scene]();
			// If the scene asked for no load, scene becomes null and the loop stops. If it asked
			// for several, the last one wins, because loadedLevelName holds the name from the
			// latest LoadLevel.
			scene = EngineHost.loadedScenes.Count > loads ? Application.loadedLevelName : null;
		}
		foreach (string m in log.Where(m => m.Contains("Exception")))
			Console.WriteLine("error: " + m);
	}

	/// <summary>
	/// Components go to the constructor so they exist before SetActive. SetParent with false keeps
	/// the local position and scale as set. Objects built between frames only wake at the next
	/// Step, so every field assigned below is in place before Awake and Start run.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, bool active = true, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null)
			go.transform.SetParent(parent, false);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Lists the names of the objects active in the hierarchy, so a child of an inactive parent
	/// counts as hidden. For example, Shown(a, b) with only b active gives "b", and with neither
	/// active gives "none".
	/// </summary>
	static string Shown(params GameObject[] objects)
	{
		string shown = string.Join(", ", objects.Where(o => o.activeInHierarchy).Select(o => o.name));
		return shown.Length > 0 ? shown : "none";
	}

	static void LevelSelection()
	{
		UI_LevelManager_Templete1 menu = Add<UI_LevelManager_Templete1>("LevelManager");
		menu.gameObject.AddComponent<AudioSource>();
		Transform row = Obj("Levels").transform;
		menu.levelNumbers = new GameObject[10];
		menu.NormalImages = new Sprite[10];
		menu.PressedImages = new Sprite[10];
		menu.missionImages = new Sprite[10];
		for (int i = 0; i < 10; i++)
		{
			// Each level button gets an Image and a child named Lock.
			menu.levelNumbers[i] = Obj("Level" + (i + 1), row, true, typeof(Image));
			Obj("Lock", menu.levelNumbers[i].transform);
			menu.NormalImages[i] = new Sprite();
			menu.PressedImages[i] = new Sprite();
			// Only the mission sprites are named, so the printed sprite name tells which level's
			// mission was shown.
			menu.missionImages[i] = new Sprite { name = "Mission" + (i + 1) };
		}
		menu.pressedimage = Obj("Pressed");
		menu.MissionImage = Add<Image>("MissionImage");
		menu.missiontext = Add<Text>("MissionText");
		menu.Loading = Obj("Loading", null, false);
		menu.lockedPanel = Obj("LockedPanel", null, false);

		// This first Step wakes the menu, so it has run Awake and Start before the click.
		EngineHost.Step();
		// The click handler is called with the first level's Image, as the UI button would call
		// it.
		menu.GetlevelSetImage(menu.levelNumbers[0].GetComponent<Image>());
		EngineHost.Step();
		menu.OnPlay();
		// The " \n" pairs are replaced first so a space before a break is not doubled. For
		// example, "Kill \nsharks" becomes "Kill sharks", not "Kill  sharks".
		Console.WriteLine("1. LevelSelection_New: level " + PlayerPrefs.GetInt("level") + " clicked, mission \""
			+ menu.missiontext.text.Replace(" \n", " ").Replace("\n", " ") + "\" (" + menu.MissionImage.sprite.name
			+ "); Play asked for " + Application.loadedLevelName);
	}

	static void GunSelectionScene()
	{
		GunSelection selection = Add<GunSelection>("GunSelection");
		Transform guns = Obj("Guns").transform;
		// Builds four guns under Guns, and only the first (index 0) starts active.
		selection.AllGuns = new[] { "SpearGun", "RifleGun", "SpearThrow", "BowArrow" }.Select((n, i) => Obj(n, guns, i == 0)).ToArray();
		selection.PH = Add<PurchaseHandler>("PurchaseHandler");
		selection.Loading_ = Obj("Loading", null, false);
		selection.LockBtn = Obj("LockButton", null, false);
		selection.LockDialogue_ = Obj("LockDialogue", null, false);

		// Guns_ and currentIndex are read only after this Step, so the output shows whatever the
		// component's Awake and Start left there.
		EngineHost.Step();
		string offered = string.Join("/", selection.Guns_.Select(g => g.name));
		selection.PlayButton();
		Console.WriteLine("2. GunSelection: level " + PlayerPrefs.GetInt("level") + " offers " + offered + "; Play with "
			+ selection.Guns_[selection.currentIndex].name + " saved SelectedWeapon=" + PlayerPrefs.GetString("SelectedWeapon")
			+ ", asked for " + Application.loadedLevelName);
	}

	static void BeachScene()
	{
		// HUD canvases and the diver.
		GameObject skubaCanvas = Obj("SkubaCanvas"), shootCanvas = Obj("ShootCanvas"), pauseCanvas = Obj("PauseCanvas");
		// Found again later by name through GameObject.Find, so the name must stay "PopUp". It
		// starts disabled, so the printed value shows whether entering the zone changed it.
		Add<Image>("PopUp").enabled = false;
		GameObject diver = Obj("Diver", null, true, typeof(CapsuleCollider), typeof(AudioSource));
		diver.tag = "Player";
		// The diver sits at the zone's centre, inside the zone box.
		diver.transform.position = new Vector3(0, -5, 0);
		GameObject mainCamera = Obj("MainCamera", diver.transform), scopeCamera = Obj("ScopeCamera", diver.transform, false);
		GameObject gunSpawner = Obj("ShipGunSponer", scopeCamera.transform);

		FPSController fps = Add<FPSController>("FPSController");
		fps.gameObject.AddComponent<AudioSource>();
		fps.Gun = Obj("Gun", fps.transform, true, typeof(Animation));
		// Gun is child 0 and ScopeButton is child 1 of the FPSController. The check after entering
		// the zone reads it back with GetChild(1).
		Obj("ScopeButton", fps.transform, false);
		fps.ShipGunSponer = gunSpawner;
		fps.scopecamera = scopeCamera;
		fps.maincamera = mainCamera;
		fps.crossair = Obj("Crosshair", shootCanvas.transform, false, typeof(Image));
		fps.gunfirebutton = Obj("FireButton", shootCanvas.transform, false);
		fps.touchpanel = Obj("TouchPanel", shootCanvas.transform, false);
		fps.joystick = Obj("Joystick", skubaCanvas.transform);
		fps.SwimButton1 = Obj("SwimUp", skubaCanvas.transform);
		fps.SwimButton2 = Obj("SwimDown", skubaCanvas.transform);
		fps.redcrossair_ship = new Sprite { name = "RedCrosshair" };
		fps.whitecrosair_ship = new Sprite { name = "WhiteCrosshair" };
		// MakePrefab takes Arrow and Blood out of the scene, so frames never step them and they
		// appear only as Instantiate copies.
		fps.Arrow = EngineHost.MakePrefab(Obj("Arrow", null, true, typeof(MeshRenderer)));
		fps.BloodPrefab = EngineHost.MakePrefab(Obj("Blood"));
		fps.Player_Obj = diver;
		fps.Player_Obj2 = fps.gameObject;
		fps.GunSound = new AudioClip();

		SkubaGun skubaGun = Add<SkubaGun>("SkubaGun");
		skubaGun.All_Guns = new[] { Obj("SpearGun", skubaGun.transform, false), Obj("RifleGun", skubaGun.transform, false) };

		// The level root: LevelActivator -> level-1 map (child 0) -> the shark zone and its shark.
		LevelActivator level = Add<LevelActivator>("Level");
		level.SkubaCanvas = skubaCanvas;
		level.ShootCanvas = shootCanvas;
		level.PauseCanvas = pauseCanvas;
		level.TotalZones = Add<Text>("TotalZones", pauseCanvas.transform);
		level.LevelNo = Obj("LevelNo", pauseCanvas.transform, true, typeof(Text));
		// The level-1 map is child 0 of the level root and starts inactive.
		Transform map = Obj("Level1Map", level.transform, false).transform;
		SharkAreas zone = Obj("Zone 1", map, true, typeof(BoxCollider)).AddComponent<SharkAreas>();
		// With its centre at (0, -5, 0), the 60 × 20 × 60 box spans x and z from -30 to 30 and y
		// from -15 to 5. Both the diver at (0, -5, 0) and the shark at (0, -5, 12) lie inside it.
		zone.GetComponent<BoxCollider>().size = new Vector3(60, 20, 60);
		zone.transform.position = new Vector3(0, -5, 0);
		zone.MiniMap = Obj("MiniMap", null, false);
		zone.BigMap = Obj("BigMap", null, false);
		zone.AreaMap = Obj("AreaMap", null, false);
		zone.SkubaMap_Object = Obj("SkubaMarker");
		zone.FPSController_Obj = fps.gameObject;
		LevelObjectiveManager objective = zone.gameObject.AddComponent<LevelObjectiveManager>();
		objective.Zone_Text = Add<Text>("ZoneText");
		objective.Target_Text = Add<Text>("TargetText");
		objective.TotalKilled_Text = Add<Text>("KilledText");
		objective.ObjectiveStrip = Obj("ObjectiveStrip", null, true, typeof(Animation));
		Add<Text>("StripText", objective.ObjectiveStrip.transform);
		objective.FpsController_Obj = fps.gameObject;
		objective.CurrentZoneTarget_Kill = 1;
		objective.IsLastZone = true;

		// The shark's tag is what ends the shot loop below once it changes from "NavyShip".
		GameObject shark = Obj("Shark", map, true, typeof(BoxCollider), typeof(Animation), typeof(hoMove));
		shark.tag = "NavyShip";
		shark.transform.position = new Vector3(0, -5, 12);
		foreach (string part in new[] { "Body", "Tail", "Fin", "HealthBar" })
			Obj(part, shark.transform);
		shark.GetComponent<hoMove>().waypoints = new[] { Obj("Waypoint1", map).transform, Obj("Waypoint2", map).transform };
		shark.GetComponent<hoMove>().waypoints[0].position = new Vector3(-2, -5, 12);
		shark.GetComponent<hoMove>().waypoints[1].position = new Vector3(2, -5, 12);
		EnemyAI ai = shark.AddComponent<EnemyAI>();
		// EngineHost only starts and updates enabled behaviours, so EnemyAI gets Awake but no
		// OnEnable, Start or Update until something enables it.
		ai.enabled = false;
		ai.PlayerDiver = diver.transform;
		ai.BloodPrefab = fps.BloodPrefab;
		ai.SharkHuntingCam = Obj("SharkHuntingCam", null, false);
		ai.AllCanvases = new[] { skubaCanvas, shootCanvas };
		zone.Sharks = new[] { shark };
		fps.SharkAreas = new[] { zone.gameObject };

		// One second at the default 0.02 s step is 50 frames.
		EngineHost.Run(1f);
		// Sends OnTriggerEnter to the zone with the diver's collider, and to the diver with the
		// zone's BoxCollider.
		EngineHost.Trigger("Enter", zone.gameObject, diver);
		EngineHost.Step();
		string entered = "popup " + GameObject.Find("PopUp").GetComponent<Image>().enabled + ", scope button " + Shown(fps.transform.GetChild(1).gameObject);
		fps.OnFrieMode();
		string scope = Shown(scopeCamera, mainCamera, fps.crossair, fps.gunfirebutton, fps.joystick);
		// The spawner is aimed at the shark before each Step, so that frame's Update sees the aim.
		gunSpawner.transform.LookAt(shark.transform);
		EngineHost.Step();
		string crosshair = fps.crossair.GetComponent<Image>().sprite.name, health = "";
		Transform bar = shark.transform.GetChild(3);
		// Fires at most ten shots and stops early once the shark's tag is no longer "NavyShip".
		// After each shot the health bar's x scale is recorded with two decimals.
		for (int shot = 0; shot < 10 && shark.tag == "NavyShip"; shot++)
		{
			gunSpawner.transform.LookAt(shark.transform);
			EngineHost.Step();
			fps.OnGunshipFire();
			health += " " + bar.localScale.x.ToString("0.00");
		}
		// Kills and the objective text are read before the three-second run, so they show the
		// state right after the last shot.
		string kills = objective.TotalKilled_Text.text + "/" + objective.Target_Text.text;
		string text = objective.ObjectiveStrip.GetComponentInChildren<Text>().text;
		// Three seconds is 150 frames. levelState and the requested scene are read after them.
		EngineHost.Run(3f);
		Console.WriteLine("3. BeachScene: zone count text " + level.TotalZones.text + ", map " + Shown(map.gameObject) + ", gun " + Shown(skubaGun.All_Guns)
			+ "; diver entered " + zone.name + ": " + entered + "; scope shows " + scope + "; crosshair " + crosshair
			+ "; health bar after each shot:" + health + "; kills " + kills + ", objective \"" + text + "\", controls shown: "
			+ Shown(skubaCanvas, shootCanvas, pauseCanvas) + "; after 3 s levelState " + PlayerPrefs.GetString("levelState")
			+ ", asked for " + Application.loadedLevelName);
	}

	static void GameOverScene()
	{
		FinalSceneScript final = Add<FinalSceneScript>("FinalScene");
		Transform panel = Obj("Panel").transform;
		final.GameOver = Obj("GameOverPanel", panel, false);
		final.CompleteText = Obj("CompleteText", panel, false);
		final.overText = Obj("OverText", panel, false);
		final.next = Obj("Next", panel, false);
		final.restart = Obj("Restart", panel);
		final.mainMenu = Obj("MainMenu", panel);
		final.RateUs = Obj("RateUs", panel, false);
		final.Loading = Obj("Loading", panel, false);
		final.removeAds = Obj("RemoveAds", panel, false);
		// Both values are taken before the Step, so the output shows the change to UnlockedLevel
		// and only the log lines this scene added.
		int before = PlayerPrefs.GetInt("UnlockedLevel"), logged = log.Count;

		EngineHost.Step();
		// Substring(16) removes the 16 characters of "MoPubAds.showAd ", leaving only the ad unit
		// id, such as "interstitial-on-gameplay-end".
		Console.WriteLine("4. GameOver: UnlockedLevel " + before + " -> " + PlayerPrefs.GetInt("UnlockedLevel") + ", shown: "
			+ Shown(final.GameOver, final.CompleteText, final.overText, final.next, final.restart, final.mainMenu, final.RateUs)
			+ ", ad asked for: " + string.Join(", ", log.Skip(logged).Where(m => m.StartsWith("MoPubAds.showAd")).Select(m => m.Substring(16))));
	}
}
