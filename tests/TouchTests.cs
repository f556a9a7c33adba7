/*
 * Checks touch-panel camera turning, pinch zoom, Scroller dragging and DialogButton press
 * handling, using the Play helpers to feed mouse or touch frames into the host. CameraControls
 * sets the platform to Android so input comes from touches. It places the main camera at pitch 27
 * and hands it to a TouchInput panel with a PinchZoomScript before the first step. The button
 * tests build a DialogButton on a HUD camera with two sprites and record its four events in order,
 * with a second collider at x 5 as a place to release away from it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TouchTests : HostTest
{
	Camera cam;
	TouchInput panel;

	void CameraControls()
	{
		Application.platform = RuntimePlatform.Android;
		cam = Play.Cam("MainCamera", new Vector3(27f, 0f, 0f));
		panel = Comp<TouchInput>("TouchPanel");
		panel.cam = cam.gameObject;
		cam.gameObject.AddComponent<PinchZoomScript>();
		EngineHost.Step();
	}

	/// <summary>
	/// Two fingers 200 pixels apart move in opposite directions along x. A positive apart spreads
	/// them and a negative one brings them together, and speed scales the per-frame delta.
	/// </summary>
	static void Pinch(float apart, float speed = 10f)
	{
		Play.Touches(Play.Finger(0, new Vector2(300f, 240f), TouchPhase.Moved, new Vector2(-apart, 0f) * speed), Play.Finger(1, new Vector2(500f, 240f), TouchPhase.Moved, new Vector2(apart, 0f) * speed));
	}

	[Fact]
	public void DragSlidesScrollerFingerTurnsCameraPinchZooms()
	{
		CameraControls();
		Scroller scroller = Obj("Scroller", null, typeof(BoxCollider)).AddComponent<Scroller>();
		scroller.cam = cam;
		scroller.transform.position = new Vector3(27f, 0f, 10f);
		Play.Mouse(new Vector3(400f, 240f, 0f), true);
		Play.Mouse(new Vector3(420f, 300f, 0f), true);
		// A drag of 20 by 60 pixels moves the scroller only along x, by about 0.481.
		Play.Near(new Vector3(27.481f, 0f, 10f), scroller.transform.position);
		Play.Mouse(new Vector3(800f, 240f, 0f), true);
		// The test expects x to stop at 29.4 and 25.5, so far drags to either screen edge pin it
		// there.
		Assert.Equal(29.4f, scroller.transform.position.x);
		Play.Mouse(new Vector3(0f, 240f, 0f), true);
		Play.Mouse(new Vector3(0f, 240f, 0f), false);
		Assert.Equal(25.5f, scroller.transform.position.x);

		Play.Touches(Play.Finger(0, Vector2.zero, TouchPhase.Moved, new Vector2(10f, 10f)));
		// A (10, 10) finger move from pitch 27 gives (354, 6, 0), that is pitch -6 and yaw 6, so
		// the starting pitch is not carried over.
		Play.Near(new Vector3(354f, 6f, 0f), cam.transform.localEulerAngles);
		Play.Touches(Play.Finger(0, Vector2.zero, TouchPhase.Moved, new Vector2(0f, 20f)));
		// A further move of 20 stops at 350 (pitch -10), and the bounds test stops pitch at 15
		// going the other way.
		Play.Near(new Vector3(350f, 6f, 0f), cam.transform.localEulerAngles);

		Pinch(1f);
		// Spreading the fingers lowers the field of view by 1 per frame, and closing them raises
		// it by 1, so 60 goes to 59 and then to 61.
		Assert.Equal(59f, cam.fieldOfView);
		Pinch(-1f);
		Pinch(-1f);
		Assert.Equal(61f, cam.fieldOfView);
	}

	[Fact]
	public void CameraTurnAndZoomBounds()
	{
		CameraControls();
		Play.Touches(Play.Finger(0, Vector2.zero, TouchPhase.Moved, new Vector2(0f, -100f)));
		Play.Near(new Vector3(15f, 0f, 0f), cam.transform.localEulerAngles);
		Touch turn = Play.Finger(0, Vector2.zero, TouchPhase.Moved, Vector3.right * 20f), still = Play.Finger(1, Vector2.zero, TouchPhase.Stationary, Vector3.right * 20f);
		Play.Touches(still);
		// A single stationary finger, or a moving finger next to a stationary one, leaves the
		// angles unchanged.
		Play.Touches(turn, still);
		panel.name = "Panel";
		// After the panel is renamed, a single moving finger no longer turns the camera either.
		Play.Touches(turn);
		Play.Near(new Vector3(15f, 0f, 0f), cam.transform.localEulerAngles);

		// At speed 0.01 the spread is too small to change the field of view.
		Pinch(1f, 0.01f);
		Assert.Equal(60f, cam.fieldOfView);
		cam.fieldOfView = 45f;
		Pinch(1f);
		// The test expects 45 as the lower limit and 70 as the upper limit of pinch zoom.
		Assert.Equal(45f, cam.fieldOfView);
		cam.fieldOfView = 70f;
		Pinch(-1f);
		Assert.Equal(70f, cam.fieldOfView);
	}

	readonly List<string> events = new List<string>();
	DialogButton button;
	Camera hud;

	void Button()
	{
		hud = Play.Cam("HUDCamera", Vector3.zero);
		button = Obj("Play", null, typeof(BoxCollider), typeof(SpriteRenderer)).AddComponent<DialogButton>();
		button.transform.position = new Vector3(0f, 0f, 10f);
		button.hasTexture = true;
		button.texture1 = new Sprite();
		button.texture2 = new Sprite();
		button.TouchBegin_Click_Event += g => events.Add("begin " + g.name);
		button.TouchDown_Click_Event += g => events.Add("click");
		button.TouchCancel_Click_Event += g => events.Add("cancel");
		button.TouchDrag_Click_Event += g => events.Add("drag");
		Obj("Other", null, typeof(BoxCollider)).transform.position = new Vector3(5f, 0f, 10f);
	}

	Sprite Shown
	{
		get { return button.GetComponent<SpriteRenderer>().sprite; }
	}

	[Fact]
	public void DialogButtonPressTweensScaleAndReleaseClicks()
	{
		Button();
		EngineHost.Step();
		Vector3 at = hud.WorldToScreenPoint(button.transform.position);
		Play.Mouse(at, true);
		// Pressing raises only the begin event and swaps in texture2.
		Assert.Equal(new[] { "begin Play" }, events);
		Assert.Same(button.texture2, Shown);
		EngineHost.Run(0.1f);
		// The press tweens the scale down: after 0.1 s it lies between full size and the half-size
		// target, and it reaches the target by 0.5 s.
		Assert.InRange(button.transform.localScale.x, 0.51f, 0.99f);
		EngineHost.Run(0.4f);
		Play.Near(new Vector3(0.5f, 0.5f, 1f), button.transform.localScale);
		Play.Mouse(at, false);
		// Releasing over the button raises click, restores texture1 and tweens the scale back to
		// full size.
		Assert.Equal(new[] { "begin Play", "click" }, events);
		Assert.Same(button.texture1, Shown);
		EngineHost.Run(0.5f);
		Play.Near(Vector3.one, button.transform.localScale);
	}

	[Fact]
	public void DialogButtonDragOffTouchesAndMultiresolution()
	{
		Button();
		button.maintainAspectRation = true;
		button.transform.position = new Vector3(1f, 0f, 10f);
		UnityEngine.Screen.SetResolution(1280, 720, true);
		EngineHost.Step();
		// At 1280×720, 16:9 divided by 5:3 gives about 1.0667, and with maintainAspectRation set
		// this factor is applied to both the scale and the x position.
		Play.Near(new Vector3(1.0667f, 1.0667f, 1f), button.transform.localScale);
		Play.Near(new Vector3(1.0667f, 0f, 10f), button.transform.position);

		Vector3 at = hud.WorldToScreenPoint(button.transform.position), off = hud.WorldToScreenPoint(new Vector3(0f, 3f, 10f));
		Play.Mouse(at, true);
		Play.Mouse(off, true);
		Play.Mouse(off, false);
		// Dragging off raises drag, and releasing away from the button raises cancel instead of
		// click, leaving texture1 shown.
		Assert.Equal(new[] { "begin Play", "drag", "cancel" }, events);
		Assert.Same(button.texture1, Shown);

		events.Clear();
		Application.platform = RuntimePlatform.Android;
		Play.Touches(Play.Finger(0, at, TouchPhase.Began));
		Play.Touches(Play.Finger(0, off));
		// The Android touch path gives the same sequence, even when the touch ends over the other
		// collider.
		Play.Touches(Play.Finger(0, hud.WorldToScreenPoint(new Vector3(5f, 0f, 10f)), TouchPhase.Ended));
		Assert.Equal(new[] { "begin Play", "drag", "cancel" }, events);
	}
}
