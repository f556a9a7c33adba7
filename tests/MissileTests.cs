/*
 * Exercises weapons and hit handling in level-like scenes. SceneTest supplies the shared fixtures:
 * a sound manager, a broadcaster, a front camera, tagged collider boxes, prefabs, projectiles,
 * routed objects and a count of destroyed-object broadcasts that runs from construction until
 * Dispose. MissileTests taps a HUD fire button to check launch and fire rates. It also steps and
 * collides projectiles to check steering, explosions and removal by tag, and checks the timer's
 * pause, resume and start shifts.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Level scenes: named objects the scripts find, prefabs, routes; counts the broadcasts of destroyed objects.
/// </summary>
public abstract class SceneTest : HostTest, IDisposable
{
	/// <summary>
	/// Counts raises of ObjectDestroyedEventMsg from construction until Dispose. xUnit builds a new
	/// instance for each test, so each test starts at zero.
	/// </summary>
	protected int Broadcasts;

	protected SceneTest()
	{
		EventBroadcaster.ObjectDestroyedEventMsg += Destroyed;
	}

	void Destroyed()
	{
		Broadcasts++;
	}

	/// <summary>
	/// xUnit calls this after each test. One test also calls it early so later destructions go
	/// uncounted, and removing a handler that is already gone does nothing.
	/// </summary>
	public void Dispose()
	{
		EventBroadcaster.ObjectDestroyedEventMsg -= Destroyed;
	}

	protected static SoundManager Level()
	{
		// Each level gets a SoundManager whose AudioSource records the oneShots the tests read,
		// plus blast, launch and gun clips.
		SoundManager s = Obj("SoundManager", null, typeof(AudioSource), typeof(SoundManager)).GetComponent<SoundManager>();
		s.BlastSound = new AudioClip();
		s.MissileLaunchSound = new AudioClip();
		s.MachineGunSound = new AudioClip();
		Obj("Broadcaster", null, typeof(EventBroadcaster));
		Obj("FrontViewCamera", null, typeof(Camera));
		return s;
	}

	protected static GameObject Box(string name, string tag, Vector3 at, Transform parent = null, Type collider = null)
	{
		GameObject g = Obj(name, parent, collider ?? typeof(BoxCollider));
		g.tag = tag;
		g.transform.position = at;
		return g;
	}

	protected static GameObject Prefab(string name, params Type[] components)
	{
		return EngineHost.MakePrefab(Obj(name, null, components));
	}

	protected static T Shot<T>(string name) where T : Component
	{
		return Obj(name, null, typeof(Rigidbody), typeof(SphereCollider), typeof(T)).GetComponent<T>();
	}

	/// <summary>
	/// An object following a one-node path far below.
	/// </summary>
	protected static GameObject Route(string name)
	{
		Way_Points w = Comp<Way_Points>(name);
		w.path = Comp<PathWay>("Path");
		// Targets are parented under this route so that destroying a hit target can be checked
		// through the route object itself.
		w.objectToMoveTowards = Obj("Node", w.path.transform).transform;
		w.objectToMoveTowards.position = new Vector3(0, -999, 0);
		return w.gameObject;
	}

	protected static int Count(string name)
	{
		// Matches exact names, so clones are counted by names such as Missile(Clone).
		return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
	}
}

public class MissileTests : SceneTest
{
	/// <summary>
	/// Runs the host for the wait time, touches the screen where the HUD camera sees the button,
	/// then steps one frame so the touch is read.
	/// </summary>
	static void Tap(Camera hud, GameObject button, float wait = 0f)
	{
		EngineHost.Run(wait);
		EngineHost.SetTouches(new Touch { position = hud.WorldToScreenPoint(button.transform.position) });
		EngineHost.Step();
	}

	[Fact]
	public void FireButtonLaunchesHomingMissilesAndGunsAtTheirRates()
	{
		Constants.isMachineGunSelected = false;
		SoundManager sound = Level();
		Camera hud = Comp<Camera>("HUDCamera");
		hud.transform.position = new Vector3(0, 1000, 0);
		GameObject button = Box("FireButton", "FireButton", new Vector3(0, 1000, 10));
		Camera sight = GameObject.Find("FrontViewCamera").GetComponent<Camera>();
		// The yacht sits 60 units along the front camera's ray through screen point (400, 240).
		// The fighter sits 60 units straight ahead of PlainSight, the plain launcher's camera.
		GameObject yacht = Box("Yacht", "Yacht", sight.ScreenPointToRay(new Vector3(400, 240)).GetPoint(60));
		Camera plainSight = Comp<Camera>("PlainSight");
		plainSight.transform.position = new Vector3(100, 0, 0);
		GameObject fighter = Box("Fighter", "EnemyFighter", new Vector3(100, 0, 60));
		GameObject timer = Prefab("Timer", typeof(Timer));
		GameObject missile = Prefab("Missile", typeof(Rigidbody), typeof(SphereCollider), typeof(MissileTrajectory));
		GameObject bullet = Prefab("Bullet", typeof(Rigidbody), typeof(SphereCollider));
		GameObject spawn = Obj("Spawn");
		spawn.transform.position = new Vector3(0, -5, 0);

		MissileLauncherScriptInZoom zoom = Box("Launcher", "Untagged", new Vector3(0, -20, 0)).AddComponent<MissileLauncherScriptInZoom>();
		zoom.HUDCamera = hud;
		zoom.PlayerCamera = zoom.MachineGunCamera = sight;
		zoom.prefab_timer = timer;
		zoom.missile = missile;
		zoom.Bullet = bullet;
		zoom.SpawnPosition = zoom.MachineGunSpawnPosition = spawn;
		zoom.gunpipe = Obj("GunPipe", null, typeof(Animation));
		zoom.CrossHairImage = Obj("CrossHair", null, typeof(SpriteRenderer));
		zoom.CrossHairRed = new Sprite();
		zoom.Muzzle1 = Obj("Muzzle1");
		zoom.Muzzle2 = Obj("Muzzle2");
		MissileLauncherCSharp plain = Box("Launcher2", "Untagged", new Vector3(9, -20, 0)).AddComponent<MissileLauncherCSharp>();
		plain.HUDCamera = hud;
		plain.PlayerCamera = plainSight;
		plain.prefab_timer = timer;
		plain.missile = missile;
		plain.SpawnPosition = spawn;
		GameControllerSubmarine ship = Comp<GameControllerSubmarine>("ShipController");
		// A disabled MonoBehaviour gets no Update, so only the explicit OnSwitchWeapon calls drive
		// the ship controller.
		ship.enabled = false;
		Play.Fill(ship, "Missilefirbutton", "gunfirebutton", "gunship");

		EngineHost.Step();
		// With the yacht under the sight, the first frame should turn the crosshair red.
		Assert.Same(zoom.CrossHairRed, zoom.CrossHairImage.GetComponent<SpriteRenderer>().sprite);
		Tap(hud, button);
		Tap(hud, button, 1.9f);
		// Two taps 1.9 s apart give no missile yet. After 0.1 s more, at the 2 s mark, the next
		// two taps give one missile per launcher, aimed at the yacht and the fighter.
		Assert.Equal(0, Count("Missile(Clone)"));
		Tap(hud, button, 0.1f);
		Tap(hud, button);
		Assert.Equal(new[] { yacht, fighter }, UnityEngine.Object.FindObjectsOfType<MissileTrajectory>().Select(m => m.Target));

		// With the gun selected, taps switch the muzzle flashes on and then off. Bullets appear
		// one per interval after 0.4 s and then 0.1 s, while the missile count stays 2.
		ship.OnSwitchWeapon();
		Tap(hud, button);
		Assert.True(zoom.Muzzle1.activeSelf && zoom.Muzzle2.activeSelf);
		Tap(hud, button);
		Assert.False(zoom.Muzzle1.activeSelf || zoom.Muzzle2.activeSelf);
		Tap(hud, button, 0.4f);
		Assert.Equal(1, Count("Bullet(Clone)"));
		Tap(hud, button, 0.1f);
		Assert.Equal(2, Count("Bullet(Clone)"));
		Assert.Equal(2, Count("Missile(Clone)"));
		Assert.True(GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody>().addedForce == new Vector3(0, 0, 20000));
		Assert.Equal("", zoom.gunpipe.GetComponent<Animation>().playing);
		// Only one launch sound is expected although two missiles exist, followed by one
		// machine-gun sound per bullet.
		Assert.Equal(new[] { sound.MissileLaunchSound, sound.MachineGunSound, sound.MachineGunSound }, sound.GetComponent<AudioSource>().oneShots);
		ship.OnSwitchWeapon();
		Assert.False(Logged("Exception"));
	}

	[Fact]
	public void TorpedoAndJeepGunsFireAtTheirRates()
	{
		GameObject bullet = Prefab("Bullet", typeof(Rigidbody), typeof(SphereCollider));
		torpedolauncher torpedo = Comp<torpedolauncher>("Torpedo");
		torpedo.sponer = Obj("Spawn");
		torpedo.missileprefab = bullet;
		torpedo.torpadospeed = 300;
		// OnFire launches at once and pushes the clone along z with torpadospeed.
		torpedo.OnFire();
		Assert.True(GameObject.Find("Bullet(Clone)").GetComponent<Rigidbody>().addedForce == new Vector3(0, 0, 300));

		JeepFiring jeep = Obj("Jeep", null, typeof(Animator), typeof(JeepFiring)).GetComponent<JeepFiring>();
		jeep.spooner = Obj("Gun");
		jeep.spooner.transform.position = new Vector3(100, 0, 0);
		// A soldier tagged Enemy 20 units ahead of the gun lets a jeep shot produce one
		// impactFlesh clone.
		Box("Soldier", "Enemy", new Vector3(100, 0, 20));
		Obj("impactFlesh");
		jeep.Spark = Obj("Spark");
		jeep.Spark.SetActive(false);
		jeep.BulletePrefab = bullet;
		EngineHost.Step();
		// Two OnFire calls give one bullet by 0.28 s with the spark shown, and a second by 0.32 s
		// with the spark hidden. The two rifle calls then add one bullet but set two animator
		// triggers.
		jeep.OnFire();
		jeep.OnFire();
		EngineHost.Run(0.28f);
		Assert.True(jeep.Spark.activeSelf);
		Assert.Equal(1, Count("Bullet(Clone)"));
		EngineHost.Run(0.04f);
		Assert.False(jeep.Spark.activeSelf);
		Assert.Equal(2, Count("Bullet(Clone)"));
		Assert.Equal(1, Count("impactFlesh(Clone)"));
		jeep.OnFire_rifel();
		jeep.OnFire_rifel();
		Assert.Equal(3, Count("Bullet(Clone)"));
		Assert.Equal(2, jeep.GetComponent<Animator>().triggers.Count);
		Assert.False(Logged("Exception"));
	}

	[Fact]
	public void MissileSteersDropsTargetBehindAndBlowsUpWhatItHits()
	{
		SoundManager sound = Level();
		GameObject blastCamera = Obj("BlastCamera");
		blastCamera.SetActive(false);
		Comp<GameController>("GameController").BlastCamera = blastCamera;
		GameObject route = Route("YachtRoute");
		GameObject yacht = Box("Yacht", "Yacht", new Vector3(40, 0, 40), route.transform);
		GameObject explosion = Prefab("Explosion");
		MissileTrajectory missile = Shot<MissileTrajectory>("Missile");
		missile.Noise = Vector3.zero;
		missile.explosion = explosion;
		missile.Target = yacht;

		EngineHost.Run(1f);
		Rigidbody body = missile.GetComponent<Rigidbody>();
		// The missile starts at the origin, so its velocity is compared with the yacht's position
		// vector (40, 0, 40). After 1 s it should point within 5 degrees of it at speed 80.
		Assert.InRange(Vector3.Angle(body.velocity, yacht.transform.position), 0f, 5f);
		Assert.Equal(80f, body.velocity.magnitude, 3);
		GameObject boat = Box("Boat", "WoodenBoat", new Vector3(0, 0, -40));
		// A target 40 units behind the missile should be dropped to null on the next frame.
		missile.Target = boat;
		EngineHost.Step();
		Assert.Null(missile.Target);

		EngineHost.Collide(missile.gameObject, yacht, yacht.transform.position, Vector3.up);
		// A hit at (40, 0, 40) with an upward normal places the explosion 5 units up and raises
		// one broadcast. The next frame removes the missile and the route parent, and the clone is
		// gone within 2 s.
		Assert.True(GameObject.Find("Explosion(Clone)").transform.position == new Vector3(40, 5, 40));
		Assert.Equal(1, Broadcasts);
		EngineHost.Step();
		Assert.False(route || missile);
		EngineHost.Run(2f);
		Assert.Equal(0, Count("Explosion(Clone)"));

		GameObject enemy = Box("Enemy", "Enemy", new Vector3(0, 0, 300));
		MissileBulletScript shell = Shot<MissileBulletScript>("Shell");
		shell.DestroyBlast = explosion;
		// The shell hit should restore the 0.2 time scale to 1, show the blast camera and play a
		// second blast sound.
		Time.timeScale = 0.2f;
		EngineHost.Trigger("Enter", shell.gameObject, enemy);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(blastCamera.activeSelf);
		Assert.True(GameObject.Find("Explosion(Clone)").transform.position == enemy.transform.position);
		Assert.Equal(new[] { sound.BlastSound, sound.BlastSound }, sound.GetComponent<AudioSource>().oneShots);

		GameObject navy = Box("Navy", "NavyShip", new Vector3(0, 0, 500));
		missilecollision rocket = Shot<missilecollision>("Rocket");
		rocket.transform.position = new Vector3(0, 0, 499);
		rocket.explosionprefab = explosion;
		EngineHost.Collide(rocket.gameObject, navy, navy.transform.position, Vector3.back);
		EngineHost.Step();
		Assert.False(shell || rocket || navy);
		Assert.Equal(2, Count("Explosion(Clone)"));
		Assert.True(enemy);
		// After unsubscribing, the boat's destruction leaves Broadcasts at 1, which also shows
		// that the shell and rocket hits raised none.
		Dispose();
		MissileTrajectory unheard = Shot<MissileTrajectory>("Missile");
		unheard.explosion = explosion;
		EngineHost.Collide(unheard.gameObject, boat, boat.transform.position, Vector3.up);
		EngineHost.Step();
		Assert.False(boat || unheard);
		Assert.Equal(1, Broadcasts);
		Assert.False(Logged("Exception"));
	}

	[Theory]
	[InlineData("RescueBoat", 0f)]
	[InlineData("FishingBoat", 0f)]
	[InlineData("Heli", 0f)]
	[InlineData("WoodenBoat", 0f)]
	[InlineData("NavyShip", 5f)]
	[InlineData("Submarine", 5f)]
	[InlineData("Building", 7f)]
	public void EachTagIsRemovedAsWritten(string tag, float burn)
	{
		SoundManager sound = Level();
		// Zero-burn tags other than WoodenBoat sit under a route, and the route must be gone
		// afterward; otherwise the hull must be gone. The ?? picks hull only when no route was
		// made, because route is then a real C# null.
		GameObject route = burn == 0f && tag != "WoodenBoat" ? Route("Route") : null;
		GameObject hull = Box(tag, tag, Vector3.zero, route ? route.transform : null, tag == "Submarine" ? typeof(CapsuleCollider) : null);
		Obj("ExplosionMobile", hull.transform).SetActive(false);
		Obj("Fire1", hull.transform).SetActive(false);
		MissileTrajectory missile = Shot<MissileTrajectory>("Missile");
		missile.explosion = Prefab("Explosion");
		EngineHost.Step();
		EngineHost.Collide(missile.gameObject, hull, Vector3.zero, Vector3.up);
		EngineHost.Step();
		Assert.False(missile);
		Assert.Equal(1, Broadcasts);
		Assert.Single(sound.GetComponent<AudioSource>().oneShots);
		Assert.Equal(1, Count("Explosion(Clone)"));
		if (burn > 0f)
		{
			Assert.True(hull.transform.GetChild(0).gameObject.activeSelf && hull.transform.GetChild(1).gameObject.activeSelf);
			Assert.False(hull.GetComponent<Collider>().enabled);
			// Burning hulls show both child effects and lose collision at once. They survive until
			// 0.1 s before the burn time and are gone after the final 0.1 s.
			EngineHost.Run(burn - 0.1f);
			Assert.True(hull);
			EngineHost.Run(0.1f);
		}
		Assert.False(route ?? hull);
	}

	[Fact]
	public void UnknownTagsAreNotBlownUp()
	{
		SoundManager sound = Level();
		// The missile and shell leave an untagged object, and themselves, in place with no sound
		// or broadcast, while the rocket still explodes once and is destroyed.
		GameObject rock = Box("Rock", "Untagged", Vector3.zero);
		MissileTrajectory missile = Shot<MissileTrajectory>("Missile");
		missilecollision rocket = Shot<missilecollision>("Rocket");
		MissileBulletScript shell = Shot<MissileBulletScript>("Shell");
		rocket.explosionprefab = Prefab("Explosion");
		EngineHost.Step();
		EngineHost.Collide(missile.gameObject, rock, Vector3.zero, Vector3.up);
		EngineHost.Collide(rocket.gameObject, rock, Vector3.zero, Vector3.up);
		EngineHost.Trigger("Enter", shell.gameObject, rock);
		EngineHost.Step();
		Assert.True(rock && missile && shell);
		Assert.False(rocket);
		Assert.Equal(1, Count("Explosion(Clone)"));
		Assert.Empty(sound.GetComponent<AudioSource>().oneShots);
		Assert.Equal(0, Broadcasts);
	}

	[Fact]
	public void TimerPausesResumesAndShiftsItsStart()
	{
		Timer timer = Comp<Timer>("Timer");
		timer.SetTimeDuration(2f);
		// The timer starts at clock 10 and reads 10 elapsed after the next 10 s step.
		EngineHost.Step(10f);
		timer.StartTimer();
		EngineHost.Step(10f);
		Assert.Equal(10, timer.GetElapsedTime());
		// Paused time is not counted: 5 s paused still reads 10, and 5 s after resuming reads 15.
		timer.pause();
		EngineHost.Step(5f);
		Assert.False(timer.Toggle());
		Assert.Equal(10, timer.GetElapsedTime());
		timer.resume();
		EngineHost.Step(5f);
		Assert.Equal(15, timer.GetElapsedTime());
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		Assert.Equal(1, timer.GetToggleCount());
		// Increment moves the start later and Decrement earlier: 15 - 3 = 12, then 12 + 7 = 19.
		timer.Increment(3f);
		Assert.Equal(12f, timer.GetElapsedSeconds());
		timer.Decrement(7f);
		Assert.Equal(19f, timer.GetElapsedSeconds());
		// A shift of 30 s, or of 31 s after a restart, is expected to stop the timer.
		timer.Increment(30f);
		Assert.False(timer.isStarted);
		timer.StartTimer();
		timer.Decrement(31f);
		Assert.False(timer.isStarted);
	}
}
