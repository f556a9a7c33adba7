/*
 * Tests how the boat and submarine respond to SimpleJoystick sticks and to UPButtonControl's lift,
 * and how a JoyStick knob dragged by mouse or touch moves a JoyStickCharacter. Play supplies
 * shared helpers: named, tagged cameras; touch and mouse input that is set and then followed by
 * one EngineHost.Step; reflective filling of GameObject fields; and approximate vector comparison.
 * The Vehicles and Joystick set-ups step once at the end, so each test starts with components
 * already started.
 */
using CnControls;
using UnityEngine;
using Xunit;

// Input and checks shared by the vehicle, touch, gun and motion tests.
static class Play
{
	/// <summary>
	/// The tag is set to the camera's name, so the cameras below are tagged HUDCamera and Camera.
	/// </summary>
	public static Camera Cam(string name, Vector3 at)
	{
		Camera cam = new GameObject(name, typeof(Camera)).GetComponent<Camera>();
		cam.transform.position = at;
		cam.tag = name;
		return cam;
	}

	/// <summary>
	/// Defaults to a Moved touch with a 0.02 s deltaTime; Began and Ended must be passed
	/// explicitly.
	/// </summary>
	public static Touch Finger(int id, Vector2 at, TouchPhase phase = TouchPhase.Moved, Vector2 delta = default(Vector2))
	{
		return new Touch { fingerId = id, position = at, deltaPosition = delta, deltaTime = 0.02f, phase = phase };
	}

	/// <summary>
	/// Replaces the whole set of touches, then steps once so scripts read them in that frame.
	/// </summary>
	public static void Touches(params Touch[] touches)
	{
		EngineHost.SetTouches(touches);
		EngineHost.Step();
	}

	public static void Mouse(Vector3 at, bool held)
	{
		EngineHost.SetMouse(at, held);
		EngineHost.Step();
	}

	// Gives each named GameObject field of the component a new object of that name.
	public static void Fill(Component c, params string[] fields)
	{
		foreach (string f in fields)
			c.GetType().GetField(f).SetValue(c, new GameObject(f));
	}

	/// <summary>
	/// Compares by distance, with tolerance 0.001 by default, and puts the actual vector in the
	/// failure message.
	/// </summary>
	public static void Near(Vector3 want, Vector3 got, float within = 1e-3f)
	{
		Assert.True((want - got).magnitude < within, got.ToString());
	}
}

public class DrivingTests : HostTest
{
	/// <summary>
	/// Base is child 0 and the returned Stick is child 1; moving its localPosition is how tests
	/// give input. The boat reads Horizontal1/Vertical1 and the submarine Horizontal/Vertical.
	/// </summary>
	static Transform Stick(string horizontal, string vertical)
	{
		SimpleJoystick joystick = Comp<SimpleJoystick>("Joystick");
		joystick.HorizontalAxisName = horizontal;
		joystick.VerticalAxisName = vertical;
		Obj("Base", joystick.transform);
		return Obj("Stick", joystick.transform).transform;
	}

	GameObject boat;
	submarinemovementscript sub;
	Transform boatStick, subStick;
	Camera hud;

	void Vehicles()
	{
		boatStick = Stick("Horizontal1", "Vertical1");
		subStick = Stick("Horizontal", "Vertical");
		boat = Obj("Boat", null, typeof(CharacterController), typeof(AudioSource), typeof(BoatController));
		// Eleven children are needed so that child 10 exists to hold the wake emitter whose
		// maxEmission the tests read.
		for (int i = 0; i < 11; i++)
			Obj("Part", boat.transform);
		boat.transform.GetChild(10).gameObject.AddComponent<EllipsoidParticleEmitter>();
		sub = Obj("Submarine", null, typeof(CharacterController)).AddComponent<submarinemovementscript>();
		hud = Play.Cam("HUDCamera", Vector3.zero);
		// A MoveUp-tagged collider 10 ahead and an untagged one at (3, 0, 10); touches landing on
		// the latter must not lift the submarine.
		GameObject up = Obj("MoveUp", null, typeof(BoxCollider));
		up.tag = "MoveUp";
		up.transform.position = Vector3.forward * 10f;
		Obj("Other", null, typeof(BoxCollider)).transform.position = new Vector3(3f, 0f, 10f);
		UPButtonControl lift = Comp<UPButtonControl>("UpButton");
		lift.cameraObject = hud.gameObject;
		lift.Submarine = sub.gameObject;
		EngineHost.Step();
	}

	[Fact]
	public void SticksDriveBoatAndSubmarineAndMoveUpLiftsSubmarineTo84()
	{
		Vehicles();
		// Boat stick at (25, 50): the boat moves 0.2 along z, turns 7.5°, sets emission to 1000
		// and plays the engine. Submarine stick at (50, 50): it turns 0.2° and moves 0.2 along its
		// turned forward axis.
		boatStick.localPosition = new Vector3(25f, 50f, 0f);
		subStick.localPosition = new Vector3(50f, 50f, 0f);
		EngineHost.Step();
		Play.Near(new Vector3(0f, 0f, 0.2f), boat.transform.position);
		Assert.Equal(7.5f, boat.transform.eulerAngles.y, 3);
		Assert.Equal(1000f, boat.GetComponentInChildren<EllipsoidParticleEmitter>().maxEmission);
		Assert.True(boat.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0.2f, sub.transform.eulerAngles.y, 3);
		Play.Near(Quaternion.Euler(0f, 0.2f, 0f) * new Vector3(0f, 0f, 0.2f), sub.transform.position);

		subStick.localPosition = Vector3.zero;
		// Six stationary touches at (400, 240) raise the submarine 0.05 each, from 83.75 to 84.05.
		sub.transform.position = new Vector3(0f, 83.75f, 0f);
		for (int i = 0; i < 6; i++)
			Play.Touches(Play.Finger(0, new Vector2(400f, 240f), TouchPhase.Stationary));
		Assert.Equal(84.05f, sub.transform.position.y, 3);
	}

	[Fact]
	public void DrivingDeadZonesReverseAndOffButtonTouches()
	{
		Vehicles();
		AudioSource engine = boat.GetComponent<AudioSource>();
		// A stick sideways only turns the boat, -7.5° shown as 352.5, without playing the engine.
		// The submarine stick at (15, 5) moves and turns nothing.
		boatStick.localPosition = new Vector3(-25f, 0f, 0f);
		subStick.localPosition = new Vector3(15f, 5f, 0f);
		Play.Touches(Play.Finger(0, hud.WorldToScreenPoint(new Vector3(3f, 0f, 10f))));
		Assert.Equal(352.5f, boat.transform.eulerAngles.y, 3);
		Assert.False(engine.isPlaying);
		Play.Near(Vector3.zero, sub.transform.position);
		Assert.Equal(Quaternion.identity, sub.transform.rotation);

		boatStick.localPosition = new Vector3(0f, 50f, 0f);
		EngineHost.Step();
		Assert.True(engine.isPlaying);
		// Reversing stops the engine sound and sets emission to -1000.
		boatStick.localPosition = new Vector3(0f, -50f, 0f);
		EngineHost.Step();
		Assert.False(engine.isPlaying);
		Assert.Equal(-1000f, boat.GetComponentInChildren<EllipsoidParticleEmitter>().maxEmission);
	}

	JoyStick knob;
	JoyStickCharacter hero;
	Camera cam;

	void Joystick()
	{
		cam = Play.Cam("Camera", Vector3.zero);
		// The knob sits 10 in front of the camera, at the depth At projects to.
		knob = Obj("Knob", null, typeof(BoxCollider)).AddComponent<JoyStick>();
		knob.cameraObject = cam.gameObject;
		knob.transform.position = new Vector3(0f, 0f, 10f);
		hero = Comp<JoyStickCharacter>("Hero");
		hero.moveJoystickObject = knob.gameObject;
		Obj("Model", hero.transform);
		EngineHost.Step();
	}

	/// <summary>
	/// Gives the screen point of (x, y) on the knob's plane, z 10.
	/// </summary>
	Vector3 At(float x, float y)
	{
		return cam.WorldToScreenPoint(new Vector3(x, y, 10f));
	}

	[Fact]
	public void JoyStickDragMovesTurnsAndTurnsAroundCharacter()
	{
		Joystick();
		// A drag 5 up is held to 3 from the centre, and GetPosition reports half of that offset,
		// 1.5. The hero moves 0.15 in z.
		Play.Mouse(At(0f, 0f), true);
		Play.Mouse(At(0f, 5f), true);
		Play.Near(new Vector3(0f, 3f, 10f), knob.transform.position);
		Play.Near(new Vector3(0f, 1.5f, 0f), knob.GetPosition());
		Assert.Equal(0.15f, hero.transform.position.z, 3);

		// Dragging right turns the hero 1.5°; dragging down turns it to 181.5° while its model
		// child sits at 178.5° local. Another down drag then moves it 0.15 along its own forward
		// axis.
		Play.Mouse(At(5f, 0f), true);
		Assert.Equal(1.5f, hero.transform.eulerAngles.y, 3);
		Play.Mouse(At(0f, -5f), true);
		Assert.Equal(181.5f, hero.transform.eulerAngles.y, 3);
		Assert.Equal(178.5f, hero.transform.GetChild(0).localEulerAngles.y, 3);
		Vector3 turned = hero.transform.position;
		Play.Mouse(At(0f, -5f), true);
		Vector3 moved = hero.transform.position - turned;
		Play.Near(hero.transform.forward * 0.15f, new Vector3(moved.x, 0f, moved.z));
		// Releasing returns the knob to centre and resets the model's local rotation.
		Play.Mouse(At(0f, -5f), false);
		Play.Near(new Vector3(0f, 0f, 10f), knob.transform.position);
		Assert.Equal(Quaternion.identity, hero.transform.GetChild(0).localRotation);

		Transform at = hero.transform;
		GameObject hurdle = Obj("Hurdle", null, typeof(BoxCollider));
		// The hurdle sits 4 ahead, offset by (-5, 2). It counts for tag Hurdle or trafficCars but
		// not Untagged, and no longer counts once moved to 7 ahead.
		hurdle.transform.position = at.position + new Vector3(-5f, 2f, 0f) + at.forward * 4f;
		hurdle.tag = "Hurdle";
		Assert.True(hero.CheckRaycasting());
		hurdle.tag = "Untagged";
		Assert.False(hero.CheckRaycasting());
		hurdle.tag = "trafficCars";
		Assert.True(hero.CheckRaycasting());
		hurdle.transform.position += at.forward * 3f;
		Assert.False(hero.CheckRaycasting());
	}

	[Fact]
	public void JoyStickTouchBelongsToItsFingerAndAxisLocks()
	{
		Joystick();
		// The Android platform makes the knob follow touches instead of the mouse.
		Application.platform = RuntimePlatform.Android;
		// Finger 1 begins off the knob at (3, 3) and finger 2 on it. Only finger 2's moves drag
		// the knob, and its Ended resets it.
		Play.Touches(Play.Finger(1, At(3f, 3f), TouchPhase.Began), Play.Finger(2, At(0f, 0f), TouchPhase.Began));
		Play.Touches(Play.Finger(1, At(0f, 5f)));
		Play.Near(new Vector3(0f, 0f, 10f), knob.transform.position);
		Play.Touches(Play.Finger(2, At(0f, 5f)));
		Play.Near(new Vector3(0f, 3f, 10f), knob.transform.position);
		Play.Touches(Play.Finger(2, At(0f, 5f), TouchPhase.Ended));
		Play.Near(new Vector3(0f, 0f, 10f), knob.transform.position);

		// With isVertical set, a drag to (5, 5) is held to 3 along the diagonal and keeps only y:
		// 3 × 0.7071 = 2.1213.
		knob.isVertical = true;
		Play.Touches(Play.Finger(3, At(0f, 0f), TouchPhase.Began));
		Play.Touches(Play.Finger(3, At(5f, 5f)));
		Play.Near(new Vector3(0f, 2.1213f, 10f), knob.transform.position);
	}
}
