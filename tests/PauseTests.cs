/*
 * Drives the pause menu, the pause-or-game-over layer and the mission start button through the
 * test host. It checks the time scale, which controls are shown or enabled, which scenes load and
 * what the ad hooks log. Each test sets the components' public fields to objects made with Obj or
 * Comp before the first EngineHost.Step, because the components read those fields when they run.
 * The layer and mission buttons are clicked through the HUD camera helpers in HudTest, while
 * PauseScript1 is called directly.
 */
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests : HudTest
{
	[Fact]
	public void PauseFreezesAndHidesControlsResumeHomeRestartUndoIt()
	{
		Application.LoadLevel("BoatScene");
		PauseScript1 p = Comp<PauseScript1>("Pause");
		p.PauseDialogue = Obj("PauseDialog");
		GameObject joy = Obj("Joystick", null, typeof(SimpleJoystick));
		Obj("Base", joy.transform);
		p.Buttons = new[] { Obj("Fire", null, typeof(Image)), Obj("Stick", joy.transform, typeof(Image)) };
		EngineHost.Step();
		// The first step runs the pause script's start-up, which the test expects to load an
		// interstitial and hide the banner.
		Assert.True(Logged("loadAd interstitial-on-gameplay-end") && Logged("hideBanner"));
		p.PauseAction();
		Assert.True(p.PauseDialogue.activeSelf);
		// Pausing turns off both button images and the joystick component and freezes time at
		// scale 0.
		Assert.False(p.Buttons[0].GetComponent<Image>().enabled || p.Buttons[1].GetComponent<Image>().enabled);
		Assert.False(joy.GetComponent<SimpleJoystick>().enabled);
		Assert.Equal(0, Time.timeScale);
		p.Resume_Btn_Click();
		Assert.False(p.PauseDialogue.activeSelf);
		Assert.True(p.Buttons[1].GetComponent<Image>().enabled && joy.GetComponent<SimpleJoystick>().enabled);
		Assert.Equal(1, Time.timeScale);
		p.PauseAction();
		p.Restart_Btn_Click();
		Assert.Equal(1, Time.timeScale);
		// One entry comes from the load at the top of the test and one from Restart, so Restart
		// reloads the current scene and sets the time scale back to 1.
		Assert.Equal(new[] { "BoatScene", "BoatScene" }, EngineHost.loadedScenes);
		p.PauseAction();
		p.Home_Btn_Click();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Restart and Home each show one ad, which gives two showAd lines.
		Assert.Equal(2, Log.FindAll(m => m.Contains("showAd")).Count);
	}

	[Fact]
	public void RemovedAdsSkipAdCallsOnPauseMenu()
	{
		// With removeAds set to 1, neither Restart nor Home reaches the ads plugin, so no line
		// naming it is logged.
		PlayerPrefs.SetInt("removeAds", 1);
		PauseScript1 p = Comp<PauseScript1>("Pause");
		EngineHost.Step();
		p.Restart_Btn_Click();
		p.Home_Btn_Click();
		Assert.False(Logged("MoPubAds"));
	}

	[Fact]
	public void LayerButtonsResumeRetryAndGoHome()
	{
		Application.LoadLevel("BeachScene");
		GameController gc = Comp<GameController>("GameController");
		gc.PauseLayer = Obj("PauseLayer");
		PauseOrGameOverLayerScript l = Comp<PauseOrGameOverLayerScript>("Layer");
		l.HUDCamera = Hud;
		l.controller = Obj("Controller", null, typeof(AudioSource));
		l.JoyStick = Obj("Joy"); l.PauseButton = Obj("PauseB"); l.HelpButton = Obj("Help");
		l.FireButton = Obj("Fire"); l.Slider = Obj("Slider"); l.ZoomButton = Obj("Zoom");
		// These four start hidden so that the test can see the Resume click turn them on.
		foreach (GameObject g in new[] { l.JoyStick, l.PauseButton, l.HelpButton, l.ZoomButton })
			g.SetActive(false);
		Constants.isGameZoom = false;
		Constants.isGamePaused = false;
		Constants.isGameOver = false;
		gc.PauseLayer.SetActive(false);
		gc.GamePause();
		Assert.True(Constants.isGamePaused && gc.PauseLayer.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Click(Button("ResumeButton", 0));
		Assert.False(Constants.isGamePaused || gc.PauseLayer.activeSelf || l.Slider.activeSelf || l.FireButton.activeSelf);
		Assert.True(l.JoyStick.activeSelf && l.PauseButton.activeSelf && l.HelpButton.activeSelf && l.ZoomButton.activeSelf);
		Assert.Equal(1, Time.timeScale);
		GameObject retry = Button("RetryButton", 3);
		// While isGameOver is still false, this Retry click loads nothing and plays no sound.
		Click(retry);
		Assert.Single(EngineHost.loadedScenes);
		Constants.isGameOver = true;
		Click(retry);
		Assert.Equal("BeachScene", EngineHost.loadedScenes[1]);
		Click(Button("HomeButton", -3));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Resume, the second Retry and Home each play the controller sound once, and the ignored
		// Retry does not, so four clicks give three plays.
		Assert.Equal(3, l.controller.GetComponent<AudioSource>().playCount);
	}

	[Fact]
	public void StartMissionShowsControlsAndEscapeShowsItsObject()
	{
		MissionButtonPressed m = Comp<MissionButtonPressed>("Mission");
		m.HudCamera = Hud;
		m.controller = Obj("Controller", null, typeof(AudioSource));
		m.GameStartObjectiveLayer = Obj("Objective"); m.HelpScreen2 = Obj("Help2");
		m.JOyStick = Obj("Joy"); m.PauseButton = Obj("PauseB"); m.HelpButton = Obj("Help");
		m.ObjectiveText = new[] { Obj("Text1"), Obj("Text2") };
		m.JOyStick.SetActive(false);
		// With LevelCount 2, the start button is expected to show only the first objective text.
		Constants.LevelCount = 2;
		Constants.isGameZoom = false;
		EscapeKeyStroke e = Comp<EscapeKeyStroke>("Escape");
		e.objectToEnable = Obj("ExitDialog");
		e.objectToEnable.SetActive(false);
		Click(Button("StartMissionButton", 0));
		Assert.False(m.ObjectiveText[1].activeSelf || m.GameStartObjectiveLayer.activeSelf || m.HelpScreen2.activeSelf);
		Assert.True(m.ObjectiveText[0].activeSelf && m.JOyStick.activeSelf);
		Assert.True(Logged("hideBanner"));
		Assert.False(e.objectToEnable.activeSelf);
		// The escape object stays hidden until Escape is held during a step.
		EngineHost.SetKey(KeyCode.Escape, true);
		EngineHost.Step();
		Assert.True(e.objectToEnable.activeSelf);
	}
}
