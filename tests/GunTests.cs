/*
 * Tests GameControllerSubmarine and GunshipFire_heli, which share one crosshair, spawner, spark
 * prefab and pair of crosshair sprites. Guns fills their other GameObject fields reflectively and
 * places a NavyShip box 20 ahead. The tests check crosshair colour by target tag, where sparks
 * land, recoil and muzzle-flash timing, and mode toggles. They also check
 * gamecontroller_Submarine's scope toggle and CylinderCollision swapping the ship for the
 * helicopter.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GunTests : HostTest
{
	GameControllerSubmarine ship;
	GunshipFire_heli heli;
	GameObject target;

	void Guns()
	{
		ship = Comp<GameControllerSubmarine>("GameController");
		heli = Comp<GunshipFire_heli>("HeliGun");
		// Every filled object starts active, so each mode switch is seen as objects turning off as
		// well as on.
		Play.Fill(ship, "crossair", "joystick", "firebutton", "scopecamera", "maincamera", "touchpanel", "Missilefirbutton", "gunfirebutton", "switchweaponbutton", "gunship", "muzzel", "switchweaponbutton_heli", "crossair_heli", "joystick_heli", "joystick2_heli", "firebutton_heli", "scopecamera_heli", "maincamera_heli", "touchpanel_heli");
		Play.Fill(heli, "Missilefirbutton", "gunfirebutton", "gunship", "muzzel");
		// The shared spawner sits at the origin facing +z, so shots and aim rays run straight at
		// the target.
		ship.ShipGunSponer = heli.ShipGunSponer = Obj("GunSpawner");
		(heli.crossair = ship.crossair).AddComponent<Image>();
		ship.redcrossair_ship = heli.redcrossair = new Sprite();
		ship.whitecrosair_ship = heli.whitecrossair = new Sprite();
		ship.spark = heli.spark = EngineHost.MakePrefab(Obj("Spark"));
		// Disabled here so the test can check that firing does not turn it on.
		heli.gunship.AddComponent<gunrotation>().enabled = false;
		target = Obj("Ship", null, typeof(BoxCollider));
		target.transform.position = new Vector3(0f, 0f, 20f);
		target.tag = "NavyShip";
	}

	Sprite Cross
	{
		get { return ship.crossair.GetComponent<Image>().sprite; }
	}

	[Fact]
	public void GunsAimFireAndTriggerSwapsShipForHelicopter()
	{
		Guns();
		CylinderCollision cylinder = Obj("Cylinder", null, typeof(BoxCollider)).AddComponent<CylinderCollision>();
		cylinder.transform.position = Vector3.left * 9f;
		Play.Fill(cylinder, "ship", "shipcanvas", "helicopter", "helicoptercanvas", "dumyShip");
		cylinder.helicopter.SetActive(false);
		cylinder.helicoptercanvas.SetActive(false);
		cylinder.dumyShip.SetActive(false);
		EngineHost.Step();
		Assert.Same(ship.redcrossair_ship, Cross);

		ship.OnFrieMode();
		Assert.True(ship.scopecamera.activeSelf && ship.crossair.activeSelf && ship.touchpanel.activeSelf);
		Assert.False(ship.maincamera.activeSelf || ship.joystick.activeSelf);
		ship.OnFrieMode_heli();
		Assert.True(ship.scopecamera_heli.activeSelf && ship.firebutton_heli.activeSelf);
		Assert.False(ship.maincamera_heli.activeSelf || ship.joystick2_heli.activeSelf);
		ship.OnSwitchWeapon();
		Assert.True(ship.gunfirebutton.activeSelf && ship.gunship.activeSelf);
		Assert.False(ship.Missilefirbutton.activeSelf);
		ship.OnGunshipFire();
		heli.OnGunshipFire();
		GameObject hit = GameObject.Find("Spark(Clone)");
		// The unit box at z 20 has its near face at 19.5, where the spark appears.
		Play.Near(new Vector3(0f, 0f, 19.5f), hit.transform.position);
		EngineHost.Run(0.1f);
		// Within 0.1 s the ship gun recoils more than 0.5 back, both muzzles flash, and the heli
		// gun tilts to 285° in z.
		Assert.True(ship.gunship.transform.localPosition.z < -0.5f);
		Assert.True(ship.muzzel.activeSelf && heli.muzzel.activeSelf);
		Assert.Equal(285f, heli.gunship.transform.eulerAngles.z, 3);
		// By 0.22 s both flashes are off; by about 2 s the ship gun is back at rest and the spark
		// is gone.
		EngineHost.Run(0.12f);
		Assert.False(ship.muzzel.activeSelf || heli.muzzel.activeSelf);
		Assert.False(heli.gunship.GetComponent<gunrotation>().enabled);
		EngineHost.Run(1.8f);
		Assert.Equal(Vector3.zero, ship.gunship.transform.localPosition);
		Assert.False(hit);

		// The ship entering the cylinder hides the ship, its canvas and the cylinder, and shows
		// the helicopter, its canvas and the dummy ship.
		EngineHost.Trigger("Enter", cylinder.gameObject, cylinder.ship);
		Assert.False(cylinder.ship.activeSelf || cylinder.shipcanvas.activeSelf || cylinder.gameObject.activeSelf);
		Assert.True(cylinder.helicopter.activeSelf && cylinder.helicoptercanvas.activeSelf && cylinder.dumyShip.activeSelf);
	}

	[Fact]
	public void CrosshairMissesAndModeTogglesBack()
	{
		Guns();
		// Untagged gives white, Submarine red, and an inactive target white again.
		target.tag = "Untagged";
		EngineHost.Step();
		Assert.Same(ship.whitecrosair_ship, Cross);
		target.tag = "Submarine";
		EngineHost.Step();
		Assert.Same(ship.redcrossair_ship, Cross);
		target.SetActive(false);
		EngineHost.Step();
		Assert.Same(ship.whitecrosair_ship, Cross);

		// Calling each toggle twice must restore the starting state.
		ship.OnFrieMode();
		ship.OnFrieMode();
		ship.OnSwitchWeapon();
		ship.OnSwitchWeapon();
		Assert.True(ship.maincamera.activeSelf && ship.joystick.activeSelf && ship.Missilefirbutton.activeSelf);
		Assert.False(ship.scopecamera.activeSelf || ship.crossair.activeSelf || ship.gunship.activeSelf);

		gamecontroller_Submarine scope = Comp<gamecontroller_Submarine>("Scope");
		Play.Fill(scope, "crossair", "joystick", "firebutton", "scopecamera", "maincamera", "touchpanel");
		scope.OnFrieMode();
		Assert.True(scope.scopecamera.activeSelf && scope.touchpanel.activeSelf);
		Assert.False(scope.maincamera.activeSelf || scope.joystick.activeSelf);
		scope.OnFrieMode();
		Assert.True(scope.maincamera.activeSelf && scope.joystick.activeSelf);
	}
}
