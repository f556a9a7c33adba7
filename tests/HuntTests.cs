/*
 * Tests hunt levels. HuntScene builds the scene's objects, with LevelActivator picking a map by
 * level number and two zones of sharks. HuntTests check the level start labels, zone entry and
 * exit, shark waking and attacks, kill counting that opens the next zone and completes the level,
 * and the diver's scope. Zones report kills and completion to the objects wired here, and
 * GameOverAfter checks the delayed GameOver load that follows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// A hunt level as its scene file holds it: LevelActivator at the root with the five level maps as its
/// children; on map 1 (levels 3 and 4) two zones, each holding SharkAreas and LevelObjectiveManager, and
/// their shark groups (zone 0 needs 2 kills, zone 1 is the last and needs 1). A shark: collider, tag,
/// hoMove, EnemyAI, health bar (empty name) as child 3. Aims sit 2 ahead, clear of the player's collider.
/// </summary>
public abstract class HuntScene : HostTest, System.IDisposable
{
	protected LevelActivator Root;
	protected GameObject Player, Strip, BigMap, MiniMap, Marker, HuntCam, Blood;
	/// <summary>
	/// Index z holds zone z, its shark group and its single shark.
	/// </summary>
	protected GameObject[] Zones = new GameObject[2], Groups = new GameObject[2], Sharks = new GameObject[2];
	protected Text Killed;
	protected Sprite Red = new Sprite(), White = new Sprite();

	/// <summary>
	/// xUnit disposes each test class after its test; this fails the test if anything logged an
	/// exception, or a SendMessage found no receiver.
	/// </summary>
	public void Dispose()
	{
		Assert.DoesNotContain(Log, m => m.Contains("Exception") || m.Contains("no receiver"));
	}

	/// <summary>
	/// Takes field-name/value pairs. GetField finds public fields only, so a wrong name throws; an
	/// odd count throws on f[i + 1].
	/// </summary>
	protected static void Wire(object c, params object[] f)
	{
		for (int i = 0; i < f.Length; i += 2)
			c.GetType().GetField((string)f[i]).SetValue(c, f[i + 1]);
	}

	protected static GameObject Off(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// All five maps start off; the activator turns one on by level, map 1 for level 3 and map 0
	/// for level 8.
	/// </summary>
	protected static LevelActivator Activator(int level)
	{
		PlayerPrefs.SetInt("level", level);
		LevelActivator a = Comp<LevelActivator>("Levels");
		for (int i = 0; i < 5; i++)
			Off(Obj("Map" + i, a.transform));
		Wire(a, "TotalZones", Comp<Text>("TotalZones"), "LevelNo", Obj("LevelNo", null, typeof(Text)), "SkubaCanvas", Obj("SkubaCanvas"),
			"ShootCanvas", Obj("ShootCanvas"), "PauseCanvas", Obj("PauseCanvas"), "BoatCanvas_", Obj("BoatCanvas"));
		return a;
	}

	protected void Level(int level)
	{
		Root = Activator(level);
		// Even levels also get an archer canvas.
		if (level % 2 == 0)
			Root.Canvas_Archer_ = Obj("ArcherCanvas");
		Transform map = Root.transform.GetChild(1);
		// The player is at the origin, tagged Player, with a capsule collider and an AudioSource
		// for shot sounds.
		Player = Obj("Player", null, typeof(CapsuleCollider), typeof(AudioSource));
		Player.tag = "Player";
		Blood = EngineHost.MakePrefab(Obj("Blood"));
		HuntCam = Off(Obj("HuntCam", null, typeof(Camera)));
		// PopUp, Strip's text, BigMap, MiniMap and Marker are the objects zones show, hide, write
		// to or rescale.
		Obj("PopUp", null, typeof(Image));
		Strip = Obj("Strip", null, typeof(Animation));
		Obj("StripText", Strip.transform, typeof(Text));
		BigMap = Obj("BigMap");
		MiniMap = Off(Obj("MiniMap"));
		Marker = Obj("Marker");
		Killed = Comp<Text>("Killed");
		for (int z = 0; z < 2; z++)
		{
			Groups[z] = Obj("Sharks" + z, map);
			Sharks[z] = Shark("Shark" + z, Groups[z].transform);
			Zones[z] = Obj("Zone" + z, map, typeof(BoxCollider), typeof(SharkAreas), typeof(LevelObjectiveManager));
			Wire(Zones[z].GetComponent<SharkAreas>(), "Sharks", new[] { Sharks[z] }, "MiniMap", MiniMap, "BigMap", BigMap,
				"AreaMap", Off(Obj("AreaMap" + z)), "SkubaMap_Object", Marker);
			// CurrentZoneTarget_Kill is 2 - z, so zone 0 needs 2 kills and zone 1, the last zone,
			// needs 1.
			Wire(Zones[z].GetComponent<LevelObjectiveManager>(), "Target_Text", Comp<Text>("Target"), "TotalKilled_Text", Killed,
				"Zone_Text", Comp<Text>("ZoneName"), "CurrentZoneTarget_Kill", 2 - z, "ObjectiveStrip", Strip, "IsLastZone", z == 1);
		}
		// Zone 1 and its sharks start off; zone 0 turns them on when it completes.
		Wire(Zones[0].GetComponent<LevelObjectiveManager>(), "NextZone", Off(Zones[1]), "NextZoneSharks", Off(Groups[1]));
		GameObject area0 = Zones[0].GetComponent<SharkAreas>().AreaMap;
		Zones[1].GetComponent<SharkAreas>().PreviousAreaMap = area0;
		// Zone 1 is given zone 0's objects, which are hidden one Step after zone 1 opens.
		Wire(Zones[1].GetComponent<LevelObjectiveManager>(), "PreviousZone", Zones[0], "PreviousZone_Sharks", Groups[0], "PreviousZone_Map", area0);
	}

	protected GameObject Shark(string name, Transform group)
	{
		GameObject s = Obj(name, group, typeof(BoxCollider), typeof(Animation), typeof(hoMove), typeof(EnemyAI));
		// The box of size 2 at z 10 puts its near face at z 9.
		s.tag = "NavyShip";
		s.transform.position = new Vector3(0, 0, 10);
		s.GetComponent<BoxCollider>().size = 2 * Vector3.one;
		// The bar, the child with the empty name, is child 3.
		foreach (string part in new[] { "Body", "Fin", "Tail", "" })
			Obj(part, s.transform);
		// The route runs from the shark's start at z 10 to z 14.
		Transform[] path = { Obj("P0", group).transform, Obj("P1", group).transform };
		path[0].position = s.transform.position;
		path[1].position = new Vector3(0, 0, 14);
		s.GetComponent<hoMove>().waypoints = path;
		EnemyAI ai = s.GetComponent<EnemyAI>();
		// The AI stays off until a zone wakes it.
		ai.enabled = false;
		Wire(ai, "PlayerDiver", Player.transform, "BloodPrefab", Blood, "SharkHuntingCam", HuntCam, "AllCanvases", new[] { Root.SkubaCanvas, Root.ShootCanvas });
		return s;
	}

	/// <summary>
	/// The diver's scope (FPSController or Shooting_) on its canvas; child 1 is the fire-mode button the zones
	/// show. The zones call on an FPSController only.
	/// </summary>
	protected T Diver<T>() where T : MonoBehaviour
	{
		T f = Comp<T>("FPSCanvas");
		GameObject[] g = new GameObject[9];
		string[] names = { "Crosshair", "FireMode", "Joystick", "TouchPanel", "FireButton", "Swim1", "Swim2", "ScopeCam", "MainCam" };
		for (int i = 0; i < 9; i++)
			g[i] = Obj(names[i], f.transform);
		g[0].AddComponent<Image>();
		// Crosshair, fire mode, touch panel, fire button and scope camera start off; joystick,
		// swim buttons and main camera start on.
		foreach (int i in new[] { 0, 1, 3, 4, 7 })
			g[i].SetActive(false);
		GameObject aim = Obj("Aim", Player.transform);
		aim.transform.localPosition = new Vector3(0, 0, 2);
		Wire(f, "crossair", g[0], "joystick", g[2], "touchpanel", g[3], "gunfirebutton", g[4], "SwimButton1", g[5], "SwimButton2", g[6],
			"scopecamera", g[7], "maincamera", g[8], "ShipGunSponer", aim, "Gun", Obj("Gun", null, typeof(Animation)), "Player_Obj", Player,
			"Player_Obj2", Obj("KillSound", null, typeof(AudioSource)), "Arrow", EngineHost.MakePrefab(Obj("Arrow", null, typeof(MeshRenderer))),
			"BloodPrefab", Blood, "SharkAreas", Zones, "redcrossair_ship", Red, "whitecrosair_ship", White);
		// Only an FPSController is registered with the zones, so Shooting_ tests get no zone
		// calls.
		foreach (GameObject z in f is FPSController ? Zones : new GameObject[0])
		{
			z.GetComponent<SharkAreas>().FPSController_Obj = f.gameObject;
			z.GetComponent<LevelObjectiveManager>().FpsController_Obj = f.gameObject;
		}
		return f;
	}

	/// <summary>
	/// Nothing loads until the delay has passed; then levelState is saved and GameOver loads.
	/// </summary>
	protected static void GameOverAfter(float delay, string state)
	{
		// Runs to 0.1 s before the delay, checks that nothing has loaded, then runs 0.2 s more, so
		// the load must fall within 0.1 s of the delay.
		EngineHost.Run(delay - 0.1f);
		Assert.Empty(EngineHost.loadedScenes);
		EngineHost.Run(0.2f);
		Assert.Equal(state, PlayerPrefs.GetString("levelState"));
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	protected Sprite Cross(MonoBehaviour f)
	{
		// Reads the crosshair field reflectively because FPSController and Shooting_ share no
		// type.
		return ((GameObject)f.GetType().GetField("crossair").GetValue(f)).GetComponent<Image>().sprite;
	}
}

public class HuntTests : HuntScene
{
	[Fact]
	public void LevelStartShowsMapZonesLabelGunAndPopup()
	{
		Level(3);
		SkubaGun gun = Comp<SkubaGun>("Guns");
		gun.All_Guns = new[] { Off(Obj("SpearGun")), Off(Obj("RifleGun")) };
		MapHelper help = Comp<MapHelper>("MapHelper");
		help.PopMsg = Off(Obj("PopMsg"));
		PlayerPrefs.SetString("SelectedWeapon", "SpearGun");
		EngineHost.Step();
		// Level 3 fills in both labels and turns on map 1. With SpearGun selected only the first
		// gun shows.
		Assert.Equal("3", Root.TotalZones.text);
		Assert.Equal("3", Root.LevelNo.GetComponent<Text>().text);
		Assert.True(Root.transform.GetChild(1).gameObject.activeSelf);
		Assert.False(Root.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(gun.All_Guns[0].activeSelf);
		Assert.False(gun.All_Guns[1].activeSelf);

		help.ShouldStartGame();
		// The popup message appears between 7.9 s and 8.1 s after ShouldStartGame.
		EngineHost.Run(7.9f);
		Assert.False(help.PopMsg.activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(help.PopMsg.activeSelf);

		// Hides the diver and pause canvases but leaves the boat canvas on.
		Root.HideAllControls();
		Assert.False(Root.SkubaCanvas.activeSelf || Root.ShootCanvas.activeSelf || Root.PauseCanvas.activeSelf);
		Assert.True(Root.BoatCanvas_.activeSelf);
	}

	[Fact]
	public void EvenLevelsShareTheirMaps()
	{
		LevelActivator a = Activator(8);
		EngineHost.Step();
		// Level 8 uses map 0, and its zone count reads "2".
		Assert.True(a.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal("2", a.TotalZones.text);
	}

	[Fact]
	public void ZonesWakeSharksCountKillsAndCompleteLevel()
	{
		Level(3);
		FPSController f = Diver<FPSController>();
		GameObject switchButton = Zones[0].GetComponent<SharkAreas>().SwicthControler_Btn = Off(Obj("SwitchButton"));
		EngineHost.Step();
		// The first Step shows the big map and zone 0's area map, with the marker at scale 150.
		Assert.True(BigMap.activeSelf && Zones[0].GetComponent<SharkAreas>().AreaMap.activeSelf);
		Assert.Equal(150, Marker.transform.localScale.x);

		// Entering shows the popup and the fire-mode button. Staying swaps the big map for the
		// mini map, shows the switch button and shrinks the marker to 40.
		EngineHost.Trigger("Enter", Zones[0], Player);
		Assert.True(GameObject.Find("PopUp").GetComponent<Image>().enabled);
		Assert.True(f.transform.GetChild(1).gameObject.activeSelf);
		EngineHost.Trigger("Stay", Zones[0], Player);
		Assert.True(MiniMap.activeSelf && switchButton.activeSelf);
		Assert.False(BigMap.activeSelf);
		Assert.Equal(40, Marker.transform.localScale.x);
		// The shark wakes after about 5 s in the zone: still off at 4.9 s, on by 5.1 s, when the
		// popup also hides.
		EngineHost.Run(4.9f);
		EngineHost.Trigger("Stay", Zones[0], Player);
		Assert.False(Sharks[0].GetComponent<EnemyAI>().enabled);
		EngineHost.Run(0.2f);
		Assert.True(Sharks[0].GetComponent<EnemyAI>().enabled);
		Assert.False(GameObject.Find("PopUp").GetComponent<Image>().enabled);

		// Leaving puts the shark to sleep at its start and restores the big map. A second quick
		// visit leaves the popup hidden.
		EngineHost.Trigger("Exit", Zones[0], Player);
		Assert.False(Sharks[0].GetComponent<EnemyAI>().enabled);
		Assert.Equal(new Vector3(0, 0, 10), Sharks[0].transform.position);
		Assert.True(BigMap.activeSelf);
		Assert.False(MiniMap.activeSelf || f.transform.GetChild(1).gameObject.activeSelf || switchButton.activeSelf);
		EngineHost.Trigger("Enter", Zones[0], Player);
		EngineHost.Trigger("Exit", Zones[0], Player);
		Assert.False(GameObject.Find("PopUp").GetComponent<Image>().enabled);

		// The first kill shows "1". The second completes zone 0, which opens zone 1 with its
		// sharks and switches the diver to scope mode; zone 0 is hidden one Step later.
		Zones[0].SendMessage("Shark_Killing_Status");
		Assert.Equal("1", Killed.text);
		Assert.False(Zones[1].activeSelf);
		Zones[0].SendMessage("Shark_Killing_Status");
		Assert.True(Zones[1].activeSelf && Groups[1].activeSelf);
		Assert.True(f.scopecamera.activeSelf);
		EngineHost.Step();
		Assert.False(Zones[0].activeSelf || Groups[0].activeSelf);

		// Zone 1's single kill completes the level, hides the diver canvas and shark 1, and loads
		// GameOver after 3 s.
		Zones[1].SendMessage("Shark_Killing_Status");
		Assert.Equal("Level Completed!!!", Strip.GetComponentInChildren<Text>().text);
		Assert.False(Root.SkubaCanvas.activeSelf || Sharks[1].activeSelf);
		GameOverAfter(3f, "completed");
	}

	[Fact]
	public void SharkSwimsToDiverBitesAndFailsLevel()
	{
		Level(3);
		EngineHost.Step();
		EngineHost.Trigger("Stay", Zones[0], Player);
		// Once awake, the shark plays the swim-up clip and closes on the diver at about 4 units
		// per second.
		EngineHost.Run(5.1f);
		Animation anim = Sharks[0].GetComponent<Animation>();
		Assert.Equal("PA_SharkSwimUpClip", anim.playing);
		float far = Sharks[0].transform.position.magnitude;
		EngineHost.Run(1f);
		Assert.InRange(far - Sharks[0].transform.position.magnitude, 3.9f, 4.1f);

		// The bite plays the bite clip and queues knock-back, snap and three more bites. It
		// switches to the hunt camera, hides the diver and shoot canvases, and fails the level
		// after 3 s.
		EngineHost.Collide(Sharks[0], Player, Vector3.zero, Vector3.forward);
		Assert.Equal("PA_SharkBiteClip", anim.playing);
		Assert.Equal(new[] { "PA_SharkKnockBackClip", "PA_SharkSnapClip", "PA_SharkBiteClip", "PA_SharkBiteClip", "PA_SharkBiteClip" }, anim.queue);
		Assert.True(HuntCam.activeSelf);
		Assert.False(Root.SkubaCanvas.activeSelf || Root.ShootCanvas.activeSelf);
		GameOverAfter(3f, "falied");
	}

	[Fact]
	public void RigidSharkSkipsClipsAndLookTargetBringsLastDiverThenScreamOrBoat()
	{
		Level(3);
		EnemyAI ai = Sharks[0].GetComponent<EnemyAI>();
		// Renamed as shown, a bite plays no clip, shows LastSkuba and screams once. A second bite
		// with a boat set hides the boat without another scream.
		Sharks[0].name = "Rigid";
		ai.LastSkuba = Off(Obj("LastSkuba"));
		AudioSource scream = Comp<AudioSource>("MAleScreem");
		Player.name = "SharksLooktAtt";
		ai.enabled = true;
		EngineHost.Step();
		EngineHost.Collide(Sharks[0], Player, Vector3.zero, Vector3.forward);
		Assert.Null(Sharks[0].GetComponent<Animation>().playing);
		Assert.Empty(Sharks[0].GetComponent<Animation>().queue);
		Assert.True(ai.LastSkuba.activeSelf);
		Assert.Equal(1, scream.playCount);
		ai.Player_Boat_ = Obj("Boat");
		EngineHost.Collide(Sharks[0], Player, Vector3.zero, Vector3.forward);
		Assert.False(ai.Player_Boat_.activeSelf);
		Assert.Equal(1, scream.playCount);
	}

	[Fact]
	public void DiverScopeKillsSharkInThreeShotsAndReportsIt()
	{
		Level(3);
		FPSController f = Diver<FPSController>();
		EngineHost.Step();
		// The shark at z 10 lies in range, so the crosshair starts red.
		Assert.Same(Red, Cross(f));
		f.OnFrieMode();
		Assert.True(f.crossair.activeSelf && f.scopecamera.activeSelf && f.gunfirebutton.activeSelf);
		Assert.False(f.joystick.activeSelf || f.maincamera.activeSelf || f.SwimButton1.activeSelf);

		Transform bar = Sharks[0].transform.GetChild(3);
		for (int shot = 1; shot <= 3; shot++)
		{
			Assert.Equal("0", Killed.text);
			f.OnGunshipFire();
			// Each shot takes 0.33: 0.67, 0.34, then 0.01. The kill lands on the third shot,
			// untags the shark, adds a Rigidbody, and turns the crosshair white.
			Assert.Equal(1 - 0.33f * shot, bar.localScale.x, 3);
			Assert.True(Sharks[0].GetComponent<EnemyAI>().enabled);
			EngineHost.Step();
		}
		Assert.Equal("Untagged", Sharks[0].tag);
		Assert.NotNull(Sharks[0].GetComponent<Rigidbody>());
		Assert.Equal("1", Killed.text);
		Assert.Same(White, Cross(f));
		EngineHost.Run(0.5f);
		Assert.False(Sharks[0].activeSelf);

		f.OnFrieMode();
		Assert.True(f.joystick.activeSelf && f.maincamera.activeSelf && f.SwimButton2.activeSelf);
		Assert.False(f.crossair.activeSelf || f.scopecamera.activeSelf);
	}

	[Fact]
	public void ScopeRangeGrowsFromLevelNineAndShootingFindsBarByEmptyName()
	{
		Level(3);
		Shooting_ s = Diver<Shooting_>();
		// At z 30 the shark is out of range, with a white crosshair, until level 9 makes it red.
		Sharks[0].transform.position = new Vector3(0, 0, 30);
		Sharks[0].GetComponent<hoMove>().enabled = false;
		EngineHost.Step();
		Assert.Same(White, Cross(s));
		PlayerPrefs.SetInt("level", 9);
		EngineHost.Step();
		Assert.Same(Red, Cross(s));

		Transform bar = Sharks[0].transform.GetChild(3);
		// Moving Body to the end makes the bar child 2, yet three shots still reach it, which
		// shows Shooting_ finds it by its empty name.
		Sharks[0].transform.GetChild(0).SetParent(Sharks[0].transform, false);
		for (int shot = 0; shot < 3; shot++)
			s.OnGunshipFire();
		Assert.Equal(0.01f, bar.localScale.x, 3);
		Assert.Equal("Untagged", Sharks[0].tag);
		Assert.Equal("1", Killed.text);
	}
}
