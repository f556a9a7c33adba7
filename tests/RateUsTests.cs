/*
 * HudTest gives tests a HUD camera and clicks colliders through it. Button places a box collider,
 * tagged with its own name, at (x, 0, 10) in front of the camera. Click projects that position to
 * screen space and spends one step with the mouse down and one with it up. Buttons in one test sit
 * three units apart in x so their colliders do not overlap. RateUsTests uses these helpers to
 * check the rate, feedback and not-now paths of the rating dialogs and button helper, comparing
 * the opened URLs and the saved "rateUsDialog" value.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Colliders clicked through a HUD camera looking along +z.
/// </summary>
public abstract class HudTest : HostTest
{
	protected Camera Hud;

	protected HudTest()
	{
		Hud = Comp<Camera>("HUDCamera");
	}

	/// <summary>
	/// The name doubles as the tag, so each test names a button by the tag the handler under test
	/// is expected to react to.
	/// </summary>
	protected GameObject Button(string tag, float x)
	{
		GameObject b = Obj(tag, null, typeof(BoxCollider));
		b.tag = tag;
		b.transform.position = new Vector3(x, 0, 10);
		return b;
	}

	protected void Click(GameObject b)
	{
		// Pressing and releasing in separate steps lets a component see both the mouse-down frame
		// and the mouse-up frame.
		Vector3 p = Hud.WorldToScreenPoint(b.transform.position);
		EngineHost.SetMouse(p, true);
		EngineHost.Step();
		EngineHost.SetMouse(p, false);
		EngineHost.Step();
	}
}

public class RateUsTests : HudTest
{
	const string Store = "market://details?id=com.example.airport.cargo.staff";
	const string Mail = "mailto:support@studio.example?subject=Airport%20Cargo%20Driver%20Simulator%201.0.1";

	[Fact]
	public void RateUsDialogOpensStoreOrMailSavesRatingAndShowsGameOver()
	{
		GameObject cam = Obj("Camera", null, typeof(Camera), typeof(AudioSource));
		cam.tag = "MainCamera";
		RateUsScript r = Comp<RateUsScript>("RateUs");
		r.RateUsDialogue = r.gameObject;
		r.gameover = Obj("GameOver");
		r.gameover.SetActive(false);
		r.feedbackAction();
		Assert.Equal(Mail, EngineHost.openedUrls[0]);
		Assert.True(r.gameover.activeSelf);
		Assert.False(r.gameObject.activeSelf);
		r.notNowAction();
		// Feedback and Not Now each play one clip on the main camera's audio source, so two
		// one-shots are recorded.
		Assert.Equal(2, cam.GetComponent<AudioSource>().oneShots.Count);
		r.gameObject.SetActive(true);
		r.rateUsAction();
		Assert.Equal(Store, EngineHost.openedUrls[1]);
		Assert.Equal("rated", PlayerPrefs.GetString("rateUsDialog"));
		Assert.False(r.gameObject.activeSelf);
	}

	[Fact]
	public void ReviewLayerButtonsClickedThroughHudCamera()
	{
		AppReviewLayerScript a = Comp<AppReviewLayerScript>("Review");
		a.HUDCamera = Hud;
		a.controller = Obj("Controller", null, typeof(AudioSource));
		a.AppReviewLayer = Obj("ReviewLayer");
		a.LevelaccomplishedLayer = Obj("Accomplished");
		// Every tag hides the review layer and shows the accomplished layer, but only the
		// ReviewButton click (i == 2) marks the app as reviewed.
		Constants.isappreviewed = false;
		string[] tags = { "FeedBack", "CloseButton", "ReviewButton" };
		for (int i = 0; i < 3; i++)
		{
			a.AppReviewLayer.SetActive(true);
			a.LevelaccomplishedLayer.SetActive(false);
			Click(Button(tags[i], i * 3));
			Assert.False(a.AppReviewLayer.activeSelf);
			Assert.True(a.LevelaccomplishedLayer.activeSelf);
			Assert.Equal(i == 2, Constants.isappreviewed);
		}
		// CloseButton opens nothing, so three clicks yield only the mail URL and the store URL.
		Assert.Equal(new[] { Mail, Store }, EngineHost.openedUrls);
		Assert.Equal(3, a.controller.GetComponent<AudioSource>().playCount);
	}

	[Fact]
	public void ButtonHelperRatesMailsAndOpensMoreApps()
	{
		UIButtonHelper h = Comp<UIButtonHelper>("Helper");
		GameObject rate = Obj("Rate"), over = Obj("Over");
		over.SetActive(false);
		h.Rate_Us(rate, over);
		Assert.Equal("rated", PlayerPrefs.GetString("rateUsDialog"));
		Assert.True(over.activeSelf && !rate.activeSelf);
		h.RateUs();
		h.feedBack();
		h.More_Apps();
		Assert.Equal(new[] { Store, Mail, GameConstants.MORE_APPS_URL }, EngineHost.openedUrls);
	}

	[Fact]
	public void DialogDrawsWhenShownAndItsButtonsRaiseEvents()
	{
		RateUsDialog d = new RateUsDialog();
		string clicked = "";
		d.RateUs_Button_Sure_OnClick += () => clicked += "sure ";
		d.RateUs_Button_Later_OnClick += () => clicked += "later";
		EngineHost.SetMouse(new Vector3(280, 145), true);
		EngineHost.SetMouse(new Vector3(280, 145), false);
		// Before Show, OnGUI draws nothing, and the earlier click at (280, 145) raises no event.
		d.OnGUI();
		Assert.Empty(EngineHost.drawnTextures);
		d.Show();
		d.OnGUI();
		// Once shown, the dialog draws two textures per OnGUI call.
		Assert.Equal(2, EngineHost.drawnTextures.Count);
		EngineHost.SetMouse(new Vector3(520, 145), true);
		d.OnGUI();
		// The press at (520, 145) raises the Sure event, and releasing at the same point then
		// raises the Later event.
		Assert.Equal("sure ", clicked);
		EngineHost.SetMouse(new Vector3(520, 145), false);
		d.OnGUI();
		Assert.Equal("sure later", clicked);
	}
}
