/*
 * Checks motion scripts under the engine host. It covers mini-map, radar and ambient behaviours
 * that follow a diver and a plane, decorative spinners and fades, a tweened black fish, and fish
 * and mines that despawn by age and distance. It also covers waypoint following along a circular
 * path and then a replacement path. Each test builds named objects, steps or runs the host for set
 * times, and compares positions and angles within tolerances.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MotionTests : HostTest
{
	// Sees the tween's oncomplete that the fish receives.
	class Arrival : MonoBehaviour
	{
		/// <summary>
		/// Counts each ChangeDirection message and keeps the fish's position at the latest one.
		/// </summary>
		public int calls;
		public Vector3 at;

		void ChangeDirection()
		{
			calls++;
			at = transform.position;
		}
	}

	[Fact]
	public void MapsRadarAndAmbientBehavioursFollowTurnMoveAndFade()
	{
		Constants.isGamePaused = Constants.IsLevelCompleted = Constants.isGameOver = false;
		GameObject diver = Obj("Skuba"), plane = Obj("Aircraft"), planeId = Obj("planeId");
		Transform map = Obj("MiniMap").transform, turning = Obj("TurningMap").transform;
		turning.position = map.position = Vector3.up * 50f;
		Comp<MApMover>("Follower", map).FollowingObject = diver;
		GameObject arrow = Comp<SkubaMAp_Rotation>("arrow", map).gameObject;
		arrow.GetComponent<SkubaMAp_Rotation>().Skuba = Comp<SkubaMAp_Rotation>("Marker", turning).Skuba = diver;
		MoveFishes fishes = Comp<MoveFishes>("Fishes");
		fishes.Skuba = diver;
		fishes.transform.localScale = new Vector3(1f, 3f, 1f);
		RadarController radar = Comp<RadarController>("Radar");
		radar.AircraftModel = plane;
		radar.transform.position = Vector3.up * 40f;
		Transform[] spin = { Comp<RadarRotationScript>("Sweep").transform, Comp<RadarRotationScript1>("Sweep1").transform, Comp<FanRotation>("Fan").transform, Comp<FireButtonRotationScript1>("Fire1").transform, Comp<FireButtonRotationScript2>("Fire2").transform, Comp<WeaponRotation>("Weapon").transform };
		spin[2].GetComponent<FanRotation>().RotationSpeed = 2f;
		MainMenuVehicles menu = Comp<MainMenuVehicles>("Vehicles");
		menu.spawnPoints = new GameObject[4];
		menu.vehicles = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			(menu.spawnPoints[i] = Obj("Spawn")).transform.position = Vector3.forward * i;
			menu.vehicles[i] = EngineHost.MakePrefab(Obj("Car" + i));
			menu.vehicles[i].SetActive(false);
		}
		BirdController bird = Comp<BirdController>("Bird");
		bird.slider = Comp<Slider>("Height");
		bird.slider.value = 7f;
		ParticlesEnable splash = Comp<ParticlesEnable>("Splash");
		(splash.SplashPArticles = Obj("Particles")).SetActive(false);
		AnimationHandler scratches = Comp<AnimationHandler>("Scratches");
		scratches.rightScratch = Obj("Right", null, typeof(MeshRenderer));
		scratches.leftScratch = Obj("Left", null, typeof(MeshRenderer));
		Enemy enemy = Comp<Enemy>("Enemy");
		(enemy.fire = Obj("Fire")).SetActive(false);
		EngineHost.Step();

		// Moving the diver and plane to (3, -10, 4) with yaw 30 checks that followers copy x and z
		// but keep their own heights: 50 for both maps, 40 for the radar and 0 for the fishes. The
		// arrow, turning map and planeId copy the 30 degrees on their own axes.
		diver.transform.position = plane.transform.position = new Vector3(3f, -10f, 4f);
		diver.transform.rotation = plane.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
		EngineHost.Step();
		Play.Near(new Vector3(3f, 50f, 4f), map.position);
		Assert.Equal(30f, arrow.transform.localEulerAngles.z, 3);
		Play.Near(new Vector3(3f, 50f, 4f), turning.position);
		Assert.Equal(30f, turning.eulerAngles.y, 3);
		Play.Near(new Vector3(3f, 0f, 4f), fishes.transform.position);
		Play.Near(new Vector3(3f, 40f, 4f), radar.transform.position);
		Assert.Equal(30f, planeId.transform.eulerAngles.z, 3);
		float[] turned = { spin[0].eulerAngles.z, spin[1].eulerAngles.y, spin[2].eulerAngles.z, spin[3].eulerAngles.z, spin[4].eulerAngles.z, spin[5].eulerAngles.y };
		// Expected angles after two frames. The values 354 and 357 are turns of -6 and -3 degrees
		// wrapped into 0 to 360.
		Assert.Equal(new[] { 354f, 354f, 4f, 357f, 3f, 2f }, turned, (a, b) => Mathf.Abs(a - b) < 1e-3f);
		// Vehicle clones are expected at spawn points 1 and 3, offset in x by -0.16 and +0.16.
		Play.Near(new Vector3(-0.16f, 0f, 1f), GameObject.Find("Car1(Clone)").transform.position);
		Play.Near(new Vector3(0.16f, 0f, 3f), GameObject.Find("Car3(Clone)").transform.position);
		Assert.Equal(7f, bird.transform.position.y);
		Assert.True(splash.SplashPArticles.activeSelf && enemy.fire.activeSelf);

		Constants.isGamePaused = true;
		EngineHost.Step();
		// A paused frame must leave the sweep at 354.
		Assert.Equal(354f, spin[0].eulerAngles.z, 3);
		Constants.isGamePaused = false;
		Assert.False(scratches.rightScratch.activeSelf || scratches.leftScratch.activeSelf);
		// The hit-complete message shows the right scratch at alpha 0.98 after one frame, and it
		// fades to 0 within 1 s.
		scratches.SendMessage("onHitRightEventComplete");
		EngineHost.Step();
		Assert.True(scratches.rightScratch.activeSelf);
		Assert.Equal(0.98f, scratches.rightScratch.GetComponent<Renderer>().material.color.a, 4);
		EngineHost.Run(1f);
		Assert.Equal(0f, scratches.rightScratch.GetComponent<Renderer>().material.color.a);
		Assert.DoesNotContain(Log, m => m.Contains("Exception"));
	}

	[Fact]
	public void BlackFishTweensToItsTargetThenTurnsAway()
	{
		// A fixed seed makes the fish's random target repeatable.
		Random.InitState(3);
		BlackFishMovement fish = Comp<BlackFishMovement>("BlackFish");
		Arrival arrival = fish.gameObject.AddComponent<Arrival>();
		Obj("PlayerPlane", fish.transform);
		EngineHost.Step();
		Vector3 heading = fish.transform.forward;
		// At 15 s the fish lies along its first heading. It has not arrived by 29.9 s and arrives
		// once by 30.1 s, at y 0 and about twice the 15 s distance. A second later it has moved
		// on.
		EngineHost.Run(15f);
		Vector3 half = fish.transform.position;
		Assert.True(half.magnitude > 1f && Vector3.Angle(heading, half) < 0.1f);
		EngineHost.Run(14.9f);
		Assert.Equal(0, arrival.calls);
		EngineHost.Run(0.2f);
		Assert.Equal(1, arrival.calls);
		Assert.Equal(0f, arrival.at.y);
		Assert.True(Vector3.Angle(heading, arrival.at) < 0.1f && arrival.at.magnitude > 2f * half.magnitude - 0.1f);
		EngineHost.Run(1f);
		Assert.NotEqual(arrival.at, fish.transform.position);
	}

	[Fact]
	public void FishAndMinesDespawnOnlyWhenOldAndFar()
	{
		// The player is 2000 units from the fish and the first mine but only 500 from the near
		// mine.
		Obj("PlayerPlane").transform.position = Vector3.left * 2000f;
		BlackFishMovement fish = Comp<BlackFishMovement>("BlackFish");
		MineCollisionScript mine = Comp<MineCollisionScript>("Mine");
		MineCollisionScript near = Comp<MineCollisionScript>("NearMine");
		near.transform.position = Vector3.left * 1500f;
		// The mine goes between 9.9 s and 10.1 s, the fish later but by 15.1 s, and the near mine
		// stays because it is close to the player.
		EngineHost.Run(9.9f);
		Assert.True(fish && mine);
		EngineHost.Run(0.2f);
		Assert.True(fish);
		Assert.False(mine);
		EngineHost.Run(5f);
		Assert.False(fish);
		Assert.True(near);
	}

	[Fact]
	public void WayPointsTurnMoveAdvanceAndWrapAround()
	{
		PathWay path = Comp<PathWay>("Path");
		path.isCircular = true;
		Vector3[] at = { Vector3.forward * 10f, new Vector3(10f, 0f, 10f), Vector3.right * 10f, Vector3.right * 20f };
		foreach (Vector3 p in at)
			Obj("Node", path.transform).transform.position = p;
		Way_Points lion = Obj("LION", null, typeof(Animation)).AddComponent<Way_Points>();
		lion.path = path;
		lion.objectToMoveTowards = path.transform.GetChild(0);
		lion.speed = 30f;
		lion.turnSpeed = 10f;
		// The lion faces +x at yaw 90 and node 0 lies along +z at yaw 0. One frame turns it 18
		// degrees to 72, moves it 0.6 units along that heading and plays run.
		lion.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		EngineHost.Step();
		Assert.Equal("run", lion.GetComponent<Animation>().playing);
		Assert.Equal(72f, lion.transform.eulerAngles.y, 2);
		Play.Near(Quaternion.Euler(0f, 72f, 0f) * Vector3.forward * 0.6f, lion.transform.position);

		int wraps = 0;
		// Over 400 frames: when the index first moves from 0 to 1, the lion must be within 2 units
		// of node 0. Index 3 must never appear. Each drop in the index counts as a wrap, and more
		// than one is required.
		for (int i = 0, last = 0; i < 400; last = lion.currentNodeIndex, i++)
		{
			EngineHost.Step();
			if (lion.currentNodeIndex == 1 && last == 0)
				Assert.True((lion.transform.position - at[0]).magnitude < 2f);
			wraps += lion.currentNodeIndex < last ? 1 : 0;
			Assert.NotEqual(3, lion.currentNodeIndex);
		}
		Assert.True(wraps > 1);

		PathWay other = Comp<PathWay>("Other");
		Transform start = Obj("Node", other.transform).transform;
		Obj("B", other.transform).transform.position = Vector3.back * 50f;
		EngineHost.Step();
		// setNewPath should reset to node 0 of the new path and hold the lion still for a frame.
		lion.setNewPath(other);
		Vector3 stopped = lion.transform.position;
		EngineHost.Step();
		Assert.Equal(0, lion.currentNodeIndex);
		Assert.Same(start, lion.objectToMoveTowards);
		Assert.Equal(stopped, lion.transform.position);
		// After a custom start node is set, within 1 s the index is 1 and the lion has moved more
		// than 5 units. After 5 s more it rests within 2 units of (0, 0, -50) and stays there.
		lion.setCustomStartNode(Obj("B"));
		EngineHost.Run(1f);
		Assert.Equal(1, lion.currentNodeIndex);
		Assert.True((lion.transform.position - stopped).magnitude > 5f);
		EngineHost.Run(5f);
		Vector3 end = lion.transform.position;
		EngineHost.Step();
		Assert.Equal(end, lion.transform.position);
		Assert.True((end - Vector3.back * 50f).magnitude < 2f);
		Assert.False(Logged("Exception"));
	}
}
