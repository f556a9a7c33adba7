/*
 * Tests enemy fire on the player. A ship with ShipsFiringScript and HeliMissileLaunchScript fires
 * missiles at a submarine, and an EnmeyFiringScript on a waypoint route shoots at a plane within
 * range. Hits lower Constants.playerHealth and shrink the HealthBarManager bar, and a mine hitting
 * the plane hides the bar. Constants is static, so each test sets it first, and the second test
 * restores isGameOver for the tests after it.
 */
using UnityEngine;
using Xunit;

public class EnemyFireTests : SceneTest
{
	[Fact]
	public void ShipsAndPlaneFireAtPlayerAndHitsShrinkHealthBar()
	{
		Constants.playerHealth = 100;
		Constants.isGameOver = false;
		Level();
		GameObject sub = Box("playerplaneSubmarine", "PlayerSubmarine", new Vector3(0, 300, 500));
		GameObject ship = Obj("Ship", null, typeof(ShipsFiringScript), typeof(HeliMissileLaunchScript));
		ship.GetComponent<ShipsFiringScript>().Submarine = sub;
		HeliMissileLaunchScript launcher = ship.GetComponent<HeliMissileLaunchScript>();
		launcher.spawnPoint = ship;
		launcher.missilePrefab = Prefab("HeliMissile", typeof(Rigidbody), typeof(SphereCollider), typeof(HeliMissileBulletHandler));
		// Zero noise makes the missile fly straight at the submarine, within 1°.
		launcher.missilePrefab.GetComponent<HeliMissileBulletHandler>().Noise = Vector3.zero;
		launcher.missilePrefab.GetComponent<HeliMissileBulletHandler>().explosion = Prefab("Explosion");

		GameObject enemy = Route("Enemy");
		GameObject plane = Obj("PlayerPlane", null, typeof(BoxCollider));
		enemy.AddComponent<TestPlaneFollowScript>().Plane = plane;
		EnmeyFiringScript gun = enemy.AddComponent<EnmeyFiringScript>();
		gun.spooner = enemy;
		gun.BulletePrefab = Prefab("Bullet", typeof(Rigidbody), typeof(SphereCollider));
		// The plane starts 150 from the enemy, close enough to draw fire.
		enemy.transform.position = new Vector3(1000, 0, 0);
		plane.transform.position = new Vector3(1150, 0, 0);

		HealthBarManager bar = Comp<HealthBarManager>("HealthBarManager");
		bar.HealthBar = Obj("HealthBar", null, typeof(MeshRenderer));

		// After 2.1 s there is one missile and four bullets; the enemy has left its waypoints and
		// turned to face the plane.
		EngineHost.Run(2.1f);
		Assert.Equal(1, Count("HeliMissile(Clone)"));
		Assert.Equal(4, Count("Bullet(Clone)"));
		Assert.False(enemy.GetComponent<Way_Points>().enabled);
		Assert.InRange(Vector3.Angle(enemy.transform.forward, plane.transform.position - enemy.transform.position), 0f, 10f);
		HeliMissileBulletHandler missile = Object.FindObjectOfType<HeliMissileBulletHandler>();
		EngineHost.Step();
		Assert.InRange(Vector3.Angle(missile.GetComponent<Rigidbody>().velocity, sub.transform.position - missile.transform.position), 0f, 1f);
		// The missile flies at 80 units per second.
		Assert.Equal(80f, missile.GetComponent<Rigidbody>().velocity.magnitude, 3);
		EngineHost.Collide(missile.gameObject, sub, sub.transform.position, Vector3.up);
		// A missile hit takes 5 health, and the bar's x scale follows health / 100: 95 gives 0.95.
		Assert.Equal(95f, Constants.playerHealth);
		Assert.Equal(0.95f, bar.HealthBar.transform.localScale.x, 4);
		EngineHost.Step();
		Assert.False(missile);
		Assert.Equal(1, Count("Explosion(Clone)"));

		// With the submarine moved away and the plane 300 off, 5 s of play leaves no missiles or
		// bullets, and the enemy resumes its waypoints.
		sub.transform.position = new Vector3(0, 0, 800);
		plane.transform.position = new Vector3(1300, 0, 0);
		EngineHost.Run(5f);
		Assert.Equal(0, Count("HeliMissile(Clone)") + Count("Bullet(Clone)"));
		Assert.True(enemy.GetComponent<Way_Points>().enabled);

		GameObject mine = Obj("Mine", null, typeof(SphereCollider), typeof(MineCollisionScript));
		EngineHost.Step();
		EngineHost.Collide(mine, plane, plane.transform.position, Vector3.up);
		// The mine hitting the plane hides the bar, and nothing logs an exception.
		Assert.False(bar.HealthBar.activeSelf);
		Assert.False(Logged("Exception"));
	}

	[Fact]
	public void AfterGameOverHeliBulletHidesBarAndMissileSparesOtherTags()
	{
		Constants.playerHealth = 100;
		// With the game already over, a missile hitting an untagged rock survives, and the
		// broadcast hides the bar but leaves health and scale at full.
		Constants.isGameOver = true;
		Level();
		HealthBarManager bar = Comp<HealthBarManager>("HealthBarManager");
		bar.HealthBar = Obj("HealthBar", null, typeof(MeshRenderer));
		Obj("playerplaneSubmarine");
		HeliMissileBulletHandler missile = Shot<HeliMissileBulletHandler>("HeliMissile");
		GameObject rock = Box("Rock", "Untagged", Vector3.one);
		EngineHost.Step();
		EngineHost.Collide(missile.gameObject, rock, Vector3.one, Vector3.up);
		GameObject.Find("Broadcaster").SendMessage("HeliBulletCollision");
		EngineHost.Step();
		Assert.True(missile);
		Assert.Equal(100f, Constants.playerHealth);
		Assert.False(bar.HealthBar.activeSelf);
		Assert.Equal(1f, bar.HealthBar.transform.localScale.x);
		// Restored because Constants is static and would carry into later tests.
		Constants.isGameOver = false;
	}
}
