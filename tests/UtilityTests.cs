/*
 * Checks the screen-scaling helpers, the multiresolution components, the wave countdown, the
 * screenshot and reload keys, and the hit counters of three damageable types, at 1920×1080 in the
 * first test. The single Step in the first test starts every component created so far, so the
 * GUITexture is rescaled and the timer text is written in that same frame. The second test checks
 * that number keys load scenes and that the RestartTimer flag reloads the wave time.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class UtilityTests : HostTest
{
	[Fact]
	public void UtilitiesScaleCaptureReloadCountDownAndCountHits()
	{
		Screen.SetResolution(1920, 1080, true);
		// 400 and 240 become 960 and 540, factors of 2.4 and 2.25, and the perc variants give the
		// same values.
		Assert.Equal(new[] { 960f, 540f, 960f, 540f }, new[] { Utils.getX(400), Utils.getY(240), Utils.percX(400), Utils.percY(240) });
		// 1.0667 is the ratio of 2.4 to 2.25.
		Assert.Equal(1.0667f, Utils.getVector3(Vector3.one).x, 4);
		Transform bar = Obj("Bar").transform;
		bar.localScale = new Vector3(3, 2, 1);
		bar.localPosition = new Vector3(9, 4, 0);
		Utils.makeMultiresObject(bar);
		// makeMultiresObject multiplies the x scale and x position by about 1.185 (3 becomes
		// 3.5556 and 9 becomes 10.6667) and leaves y unchanged.
		Assert.Equal(3.5556f, bar.localScale.x, 4);
		Assert.Equal(10.6667f, bar.localPosition.x, 4);
		Assert.True(bar.localScale.y == 2 && bar.localPosition.y == 4);
		Assert.Equal(1.6875f, Utils.getMultiObjectY(bar), 4);

		GUITexture logo = Obj("Logo", null, typeof(GUITexture), typeof(MultiresolutionObject)).GetComponent<GUITexture>();
		logo.pixelInset = new Rect(400, 240, 80, 48);
		Obj("Tools", null, typeof(ScreenShotScript), typeof(ReloadLvl));
		TimerTextScript wave = Comp<TimerTextScript>("WaveTimer");
		wave.TimerMinutesText = Comp<TextMesh>("WaveText");
		Constants.TimeForWave = 5f;
		Constants.isGameSlow = false;
		EngineHost.Step();
		// The inset 400, 240, 80, 48 becomes 960, 540, 192, 108: x and width are multiplied by
		// 2.4, and y and height by 2.25.
		Assert.True(logo.pixelInset.x == 960 && logo.pixelInset.y == 540 && logo.pixelInset.width == 192 && logo.pixelInset.height == 108);
		// With 5 seconds set, the first frame shows 4, and one second of play later the text shows
		// 3.
		Assert.Equal("4", wave.TimerMinutesText.text);
		EngineHost.Run(1f);
		Assert.Equal("3", wave.TimerMinutesText.text);
		Constants.isGameSlow = true;
		EngineHost.Run(1f);
		// In slow mode a further second of play takes the wave time only down to 3.98, and Timing
		// matches Constants.TimeForWave.
		Assert.Equal(3.98f, Constants.TimeForWave, 3);
		Assert.Equal(3.98f, wave.Timing, 3);

		for (int i = 0; i < 2; i++)
		{
			// Each press and release of mouse button 1 saves one numbered screenshot, giving 1.png
			// and then 2.png.
			EngineHost.SetMouse(Vector3.zero, true, 1);
			EngineHost.Step();
			EngineHost.SetMouse(Vector3.zero, false, 1);
			EngineHost.Step();
		}
		Assert.True(File.Exists(Application.dataPath + "/1.png") && File.Exists(Application.dataPath + "/2.png"));
		EngineHost.SetKey(KeyCode.Alpha9, true);
		EngineHost.Step();
		Assert.Equal("LevelSelection_New", Application.loadedLevelName);

		JetF16 jet = Comp<JetF16>("Jet");
		OilTank tank = Comp<OilTank>("Tank");
		Vehicle car = Comp<Vehicle>("Car");
		// Jet and tank return true only on the third hit and the car only on the fifth, and the
		// hits after that return false.
		Assert.Equal(new[] { false, false, true, false }, new[] { jet.DoDamage(), jet.DoDamage(), jet.DoDamage(), jet.DoDamage() });
		Assert.Equal(new[] { false, false, true, false }, new[] { tank.DoDamage(), tank.DoDamage(), tank.DoDamage(), tank.DoDamage() });
		Assert.Equal(new[] { false, false, false, false, true, false }, new[] { car.DoDamage(), car.DoDamage(), car.DoDamage(), car.DoDamage(), car.DoDamage(), car.DoDamage() });
	}

	[Fact]
	public void NumberKeysCountDownAndRestartReloadsWaveTime()
	{
		Comp<ReloadLvl>("Reload");
		TimerTextScript wave = Comp<TimerTextScript>("WaveTimer");
		wave.TimerMinutesText = Comp<TextMesh>("WaveText");
		Constants.TimeForWave = 8f;
		Constants.isGameSlow = false;
		// Alpha5 and Alpha0 are held in one step and Alpha6 in the next, and together they give
		// exactly two loads, MainMenu then BoatScene.
		EngineHost.SetKey(KeyCode.Alpha5, true);
		EngineHost.SetKey(KeyCode.Alpha0, true);
		EngineHost.Step();
		EngineHost.SetKey(KeyCode.Alpha6, true);
		EngineHost.Step();
		Assert.Equal(new[] { "MainMenu", "BoatScene" }, EngineHost.loadedScenes);
		Constants.TimeForWave = 20f;
		wave.RestartTimer = true;
		EngineHost.Step();
		// The step clears the flag and reloads Timing from the 20 seconds, without counting either
		// value down.
		Assert.False(wave.RestartTimer);
		Assert.Equal(20f, wave.Timing);
		Assert.Equal(20f, Constants.TimeForWave);
	}
}
