/*
 * Tests the archer on the boat in a level-4 hunt scene. The constructor builds the player with
 * Animator_Controller and wires its public fields by name through Wire. The tests check that
 * weapon locks follow purchases made through PurchaseHandler, along with bullet force, shark
 * health bars, kill counts, and water contact failing the mission. SwitchControls_Boat's swap
 * between boat and archer control is covered too. The weapon comes from the "SelectedWeapon"
 * PlayerPrefs key, so each test writes that key before its first EngineHost.Step.
 */
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArcherTests : HuntScene
{
	/// <summary>
	/// The archer's controller, which the tests drive directly through SwitchWeapon, Firee,
	/// ShootSharks and the dialog methods.
	/// </summary>
	Animator_Controller Archer;
	/// <summary>
	/// LockDialog is assigned inline inside the Wire call below; Water is the collider that ends
	/// the mission when the archer touches it.
	/// </summary>
	GameObject LockDialog, Dialog, Water;
	GameObject[] Weapons;

	/// <summary>
	/// Level 4 with the player as the archer (layer 10) on the boat: weapons in hand, all put away; the
	/// weapon dialog's buttons with their lock icons as child 0; the bullet prefabs.
	/// </summary>
	public ArcherTests()
	{
		// Level 4 is even, so Level also creates Root.Canvas_Archer_, which the water test expects
		// to be hidden.
		Level(4);
		GameObject a = Player;
		a.layer = 10;
		a.AddComponent<Animator>();
		a.AddComponent<HeroCtrl>();
		Archer = a.AddComponent<Animator_Controller>();
		// The index order matters to every test: 0 arrow in hand, 1 bow, 2 rifle, 3 spear gun, 4
		// thrown spear.
		Weapons = new GameObject[5];
		string[] names = { "ArrowInHand", "Bow", "Rifle", "SpearGun", "Spear" };
		for (int i = 0; i < 5; i++)
			Weapons[i] = Off(Obj(names[i], a.transform));
		// Dialog's children come in order SpearThrow 0, SpearGun 1, BowArrow 2, RifleGun 3, each
		// with an inactive Lock as child 0. So GetChild(3).GetChild(0) is the rifle's lock and
		// GetChild(2).GetChild(0) is the bow's.
		Dialog = Off(Obj("SwitchWeapon"));
		foreach (string n in new[] { "SpearThrow", "SpearGun", "BowArrow", "RifleGun" })
			Off(Obj("Lock", Obj(n, Dialog.transform).transform));
		// The aim sits 2 ahead of the player, which keeps rays clear of the player's own capsule.
		GameObject aim = Obj("Aim", a.transform);
		aim.transform.localPosition = new Vector3(0, 0, 2);
		// Wire takes field-name/value pairs. A misspelt name makes GetField return null, so
		// SetValue throws and the constructor fails. The bow field group gets both the arrow in
		// hand and the bow, and the kill sound goes to a separate AudioSource object.
		Wire(Archer, "BulletePrefab", Bullet("bullet"), "BulletArrow", Bullet("bullet_Arrow"), "Bow_Arrow_Weapon", Weapons[1],
			"Bow_Arrow_Weapon_Objects", new[] { Weapons[0], Weapons[1] }, "Gun_Rifle_weapon", Weapons[2], "SpearGun_Weapon", Weapons[3],
			"Spear_throw", Weapons[4], "Spawner_Rifle", Obj("Muzzle", a.transform), "Spawner_Bow", Obj("Nock", a.transform),
			"SwitchWeaponDialogue", Dialog, "ShipGunSponer", aim, "crossair", Obj("Cross", null, typeof(SpriteRenderer)),
			"redcrossair_ship", Red, "whitecrosair_ship", White, "SharkAreas", Zones, "BloodPrefab", Blood,
			"Player_Obj2", Obj("KillSound", null, typeof(AudioSource)), "Archer_Target", Obj("Target", a.transform),
			"LevelObjectiveManager_", Root.gameObject, "ObjectiveStrip_", Strip, "SwitchWeapon_Lock_Dialogue", LockDialog = Off(Obj("LockDialog")),
			"PauseCanvas_", Root.PauseCanvas, "Player_Obj_Sound", a);
		// Each zone is pointed at the archer's object, so zone events reach the archer rather than
		// a diver.
		foreach (GameObject z in Zones)
			z.GetComponent<SharkAreas>().ArcherControler_Obj = a;
		// The water has a BoxCollider but no script; the archer colliding with it brings up
		// "Mission Failed!", while a bullet colliding with it survives.
		Water = Obj("WaterSurface", null, typeof(BoxCollider));
	}

	/// <summary>
	/// Clones of the prefab are looked up by name, for example "bullet(Clone)" and
	/// "bullet_Arrow(Clone)". Each carries a Rigidbody, whose addedForce the tests read, and a
	/// BuletScipt.
	/// </summary>
	static GameObject Bullet(string name)
	{
		return EngineHost.MakePrefab(Obj(name, null, typeof(SphereCollider), typeof(Rigidbody), typeof(BuletScipt)));
	}

	/// <summary>
	/// With storeAnswersPaid set first, the purchase goes through and stores the key's unlock,
	/// which the next SwitchWeapon or dialog call reads.
	/// </summary>
	void Pay(string key)
	{
		PurchaseHandler store = Comp<PurchaseHandler>("Store");
		store.storeAnswersPaid = true;
		store.Purchase(key);
	}

	/// <summary>
	/// Returns the sprite now on the crosshair renderer, which tests compare by reference with Red
	/// (target in range) or White.
	/// </summary>
	Sprite Cross()
	{
		return Archer.crossair.GetComponent<SpriteRenderer>().sprite;
	}

	/// <summary>
	/// The boat/archer switch with the two joysticks (the stick as their second child); the boat's is on.
	/// </summary>
	SwitchControls_Boat Switch()
	{
		// Base is added before Stick, so the stick is child 1, the one the hero test moves.
		GameObject[] joys = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			joys[i] = Obj(i == 0 ? "BoatJoy" : "ArcherJoy", null, typeof(SimpleJoystick));
			Obj("Base", joys[i].transform);
			Obj("Stick", joys[i].transform, typeof(RectTransform));
		}
		SwitchControls_Boat sw = Comp<SwitchControls_Boat>("Switch");
		// The boat side starts on and the archer side (camera, fire, weapon button, joystick,
		// cross image) starts off. After the first Step the tests expect the reverse.
		Wire(sw, "BoatCamera", Obj("BoatCam"), "ArcherCamera", Off(Obj("ArcherCam")), "FireBtn", Off(Obj("Fire")), "SwitchWeaponBtn", Off(Obj("Weapons")),
			"BoatJoy", joys[0], "ArcherJoy", Off(joys[1]), "SwitchWeaponDialogue_", Dialog, "Archer_Player", Archer.gameObject, "Archer_Cross_Image", Off(Obj("ArcherCross")));
		return sw;
	}

	[Fact]
	public void RifleOpensOnlyWhenPaidThenKillsSharkAndWaterFailsMission()
	{
		// RifleGun is selected but unpaid, so the first Step shows the lock dialog and leaves the
		// rifle hidden.
		PlayerPrefs.SetString("SelectedWeapon", "RifleGun");
		EngineHost.Step();
		Assert.True(LockDialog.activeSelf);
		Assert.False(Weapons[2].activeSelf);

		Pay("Rifle_Gun_Unlock");
		Archer.SwitchWeapon("RifleGun");
		Assert.True(Weapons[2].activeSelf);
		EngineHost.Step();
		// The shark starts at z 10, straight ahead of the aim, so the crosshair turns red.
		Assert.Same(Red, Cross());
		Archer.Firee(true);
		GameObject bullet = GameObject.Find("bullet(Clone)");
		// The bullet is pushed 500 along the aim's forward axis, which here is +z.
		Assert.Equal(new Vector3(0, 0, 500), bullet.GetComponent<Rigidbody>().addedForce);
		Assert.True(Archer.GetComponent<Animator>().GetBool("RifleShoot"));
		Archer.ShootSharks();
		// One rifle hit halves the health bar (1 to 0.5), so the second hit kills. Each hit plays
		// one sound on the player's AudioSource.
		Assert.Equal(0.5f, Sharks[0].transform.GetChild(3).localScale.x, 3);
		Assert.Single(Player.GetComponent<AudioSource>().oneShots);
		Archer.ShootSharks();
		// A dead shark is untagged and counted in Killed, then hidden within 0.5 s.
		Assert.Equal("Untagged", Sharks[0].tag);
		Assert.Equal("1", Killed.text);
		EngineHost.Run(0.5f);
		Assert.False(Sharks[0].activeSelf);

		// Unity's overloaded bool makes Assert.False(bullet) pass once the object is destroyed;
		// entering the edge trigger destroys it by the next Step.
		GameObject edge = Obj("Edge", null, typeof(BoxCollider), typeof(BulletDestroy_Trigger));
		EngineHost.Trigger("Enter", edge, bullet);
		EngineHost.Step();
		Assert.False(bullet);

		// The archer touching the water shows the failure text, hides the archer, boat and pause
		// canvases, and loads GameOver after 2 s.
		EngineHost.Collide(Archer.gameObject, Water, Vector3.zero, Vector3.up);
		Assert.Equal("Mission Failed!", Strip.GetComponentInChildren<Text>().text);
		Assert.False(Root.Canvas_Archer_.activeSelf || Root.BoatCanvas_.activeSelf || Root.PauseCanvas.activeSelf);
		GameOverAfter(2f, "falied");
	}

	[Fact]
	public void EachWeaponHasItsRangeDelayAndDamage()
	{
		// The shark is frozen so that only its distance decides the range: at z 40 the spear gun
		// shows the white crosshair.
		Sharks[0].GetComponent<hoMove>().enabled = false;
		Sharks[0].GetComponent<EnemyAI>().MoveSpeed = 0;
		Sharks[0].transform.position = new Vector3(0, 0, 40);
		PlayerPrefs.SetString("SelectedWeapon", "SpearGun");
		EngineHost.Step();
		Assert.True(Weapons[3].activeSelf);
		EngineHost.Step();
		Assert.Same(White, Cross());
		Sharks[0].transform.position = new Vector3(0, 0, 10);
		EngineHost.Step();
		Archer.Firee(false);
		Assert.NotNull(GameObject.Find("bullet(Clone)"));
		Archer.ShootSharks();
		Transform bar = Sharks[0].transform.GetChild(3);
		// One spear-gun hit takes 0.33: the bar goes from 1 to 0.67.
		Assert.Equal(0.67f, bar.localScale.x, 3);

		Archer.SwitchWeapon("SpearArrow");
		Archer.Firee(true);
		Assert.True(Archer.GetComponent<Animator>().GetBool("Throw"));
		Archer.ShootSharks();
		// The thrown spear's bullet appears between 0.48 s and 0.52 s after the throw.
		EngineHost.Run(0.48f);
		Assert.Null(GameObject.Find("bullet_Arrow(Clone)"));
		EngineHost.Run(0.04f);
		Assert.Equal(new Vector3(0, 0, 500), GameObject.Find("bullet_Arrow(Clone)").GetComponent<Rigidbody>().addedForce);
		// Its damage lands between 1.28 s and 1.32 s (0.52 + 0.76 and + 0.04) and takes 0.25, so
		// the bar goes from 0.67 to 0.42.
		EngineHost.Run(0.76f);
		Assert.Equal(0.67f, bar.localScale.x, 3);
		EngineHost.Run(0.04f);
		Assert.Equal(0.42f, bar.localScale.x, 3);

		// The unpaid bow only opens the lock dialog. Once paid, a shot sets the BowShot_ trigger,
		// hides the arrow in hand within 1.32 s, and takes another 0.25 (0.42 to 0.17).
		Archer.SwitchWeapon("BowArrow");
		Assert.True(LockDialog.activeSelf);
		Assert.False(Weapons[1].activeSelf);
		Pay("Bow_Arrow_Unlock");
		Archer.SwitchWeapon("BowArrow");
		Archer.Firee(true);
		Assert.Contains("BowShot_", Archer.GetComponent<Animator>().triggers);
		Archer.ShootSharks();
		EngineHost.Run(1.32f);
		Assert.False(Weapons[0].activeSelf);
		Assert.Equal(0.17f, bar.localScale.x, 3);
	}

	[Fact]
	public void WeaponDialogShowsLocksUntilPaidAndBulletsGoOnShips()
	{
		// The Step runs the controller's start before the dialog opens. Opening the dialog hides
		// the pause canvas; with the rifle unpaid its lock (child 3) shows.
		EngineHost.Step();
		Archer.SwitchWeapon_Dialogue();
		Assert.True(Dialog.activeSelf);
		Assert.False(Root.PauseCanvas.activeSelf);
		Assert.True(Dialog.transform.GetChild(3).GetChild(0).gameObject.activeSelf);
		// Paying for the rifle and reopening the dialog hides the rifle's lock, while the bow's
		// (child 2) stays.
		Pay("Rifle_Gun_Unlock");
		Archer.SwitchWeapon_Dialogue();
		Assert.False(Dialog.transform.GetChild(3).GetChild(0).gameObject.activeSelf);
		Assert.True(Dialog.transform.GetChild(2).GetChild(0).gameObject.activeSelf);
		Archer.Switch_weapon_Lock_Dialogue_Clik();
		Assert.False(Dialog.activeSelf);

		Archer.SwitchWeapon("SpearGun");
		Archer.Firee(true);
		GameObject bullet = GameObject.Find("bullet(Clone)");
		// A bullet survives hitting water but is destroyed by hitting a shark.
		EngineHost.Collide(bullet, Water, Vector3.zero, Vector3.up);
		EngineHost.Step();
		Assert.True(bullet);
		EngineHost.Collide(bullet, Sharks[0], Vector3.zero, Vector3.up);
		EngineHost.Step();
		Assert.False(bullet);
	}

	[Fact]
	public void SwitchSwapsBoatAndArcherAndHeroFollowsStick()
	{
		SwitchControls_Boat sw = Switch();
		GameObject[] joys = { sw.BoatJoy, sw.ArcherJoy };
		HeroCtrl hero = Archer.GetComponent<HeroCtrl>();
		Animator anim = Archer.GetComponent<Animator>();
		// Set here to check that the first Step clears it during the switch to archer control.
		anim.SetBool("RifleShoot", true);
		EngineHost.Step();
		Assert.False(hero.enabled || joys[0].activeSelf || sw.BoatCamera.activeSelf || anim.GetBool("RifleShoot"));
		Assert.True(joys[1].activeSelf && sw.ArcherCamera.activeSelf && sw.FireBtn.activeSelf && sw.SwitchWeaponBtn.activeSelf && sw.Archer_Cross_Image.activeSelf);

		// The stick at (25, 50) reads as AxisX 0.5 and AxisY 1, that is, offset / 50. The axes
		// reach the animator one Step after the hero is re-enabled.
		joys[1].transform.GetChild(1).localPosition = new Vector3(25, 50, 0);
		EngineHost.Run(0.5f);
		Assert.True(hero.enabled && anim.GetBool("Grounded"));
		Assert.Equal(0, anim.GetFloat("AxisX"));
		EngineHost.Step();
		Assert.Equal(0.5f, anim.GetFloat("AxisX"));
		Assert.Equal(1, anim.GetFloat("AxisY"));

		anim.SetBool("Throw", true);
		// Switching back to the boat clears Throw, hides the archer controls, and recentres the
		// archer stick.
		sw.SwitchControl_Click();
		Assert.True(joys[0].activeSelf && sw.BoatCamera.activeSelf);
		Assert.False(joys[1].activeSelf || sw.ArcherCamera.activeSelf || sw.FireBtn.activeSelf || sw.Archer_Cross_Image.activeSelf || anim.GetBool("Throw"));
		Assert.Equal(Vector3.zero, joys[1].transform.GetChild(1).localPosition);
	}

	[Fact]
	public void BoatLevelTargetSwitchesToBoatAndArcherReportsToNextZone()
	{
		SwitchControls_Boat sw = Switch();
		// Giving zone 0 the switch lets its completion hand control to the boat: after two kills
		// zone 1 and the boat joystick are active.
		Zones[0].GetComponent<LevelObjectiveManager>().SwitchControler_Obj = sw.gameObject;
		PlayerPrefs.SetString("SelectedWeapon", "SpearGun");
		EngineHost.Step();
		Zones[0].SendMessage("Shark_Killing_Status");
		Zones[0].SendMessage("Shark_Killing_Status");
		Assert.True(Zones[1].activeSelf && sw.BoatJoy.activeSelf);
		EngineHost.Run(0.04f);
		Archer.Firee(true);
		// Zone 1 needs one kill, and three archer shots report it, completing the level.
		for (int shot = 0; shot < 3; shot++)
			Archer.ShootSharks();
		Assert.Equal("Level Completed!!!", Strip.GetComponentInChildren<Text>().text);
	}
}
