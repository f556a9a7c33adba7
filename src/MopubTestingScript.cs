using UnityEngine;


/// <summary>
/// Test hooks for MoPub banners and interstitials.
/// </summary>
public class MopubTestingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		MoPubAds.showLogs(true);

	}




	void Update () {

	}

	public void createBanner() {

		MoPubAds.initBanner( MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft );

	}


	public void destroyBanner() {

		MoPubAds.destroyBanner();

	}


	/// <summary>
	/// Picks a location from the ad unit id, falling back to the main menu, and loads the ad unit.
	/// </summary>
	public void loadInterstitial( string adUnit ) {

		string locMethod = MoPubAds._locMainMenuScene;

		// A null adUnit throws here.
		if( adUnit.Equals( MoPubAds._interstitialOnSelectionId )) {

			locMethod = MoPubAds._locSelectionScene;

		}
		else if( adUnit.Equals( MoPubAds._interstitialOnGpEndId )) {

			locMethod = MoPubAds._locGameOver;

		}

		MoPubAds.loadAd( adUnit );

	}


	public void showInterstitial( string adUnit ) {

		string locMethod = MoPubAds._locMainMenuScene;

		if( adUnit.Equals( MoPubAds._interstitialOnSelectionId )) {

			locMethod = MoPubAds._locSelectionScene;

		}
		else if( adUnit.Equals( MoPubAds._interstitialOnGpEndId )) {

			locMethod = MoPubAds._locGameOver;

		}

		MoPubAds.showAd( adUnit );

	}

}
