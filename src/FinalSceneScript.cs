/*
 * Sets up the end-of-level panel from values saved in PlayerPrefs and handles its buttons. Start
 * reads levelState to pick the completed or failed layout and unlocks the next level on
 * completion. It also counts completed games to show a rate prompt, and shows an interstitial ad
 * unless removeAds is 1. Each button method plays the click sound, shows the loading panel and
 * loads a scene chosen from the saved level number.
 */
using UnityEngine;

public class FinalSceneScript : MonoBehaviour {

	public GameObject CompleteText;
	public GameObject overText;
	public GameObject next;
	public GameObject restart; 
	public GameObject mainMenu;
	public GameObject RateUs;
	public GameObject GameOver;
	public GameObject Loading;
	public AudioClip ClickSound;

	public GameObject removeAds;
	public PurchaseHandler PH;

	void OnApplicationQuit() {
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}
	
	void OnEnable() {
	}
	// Update is called once per frame
	void Update () {

		
	}

	
	void Start () {
		//If remove ads is pressed before this panel(remove ads chosen)
		// then for later levels it should not appear.


		if( (Application.platform == RuntimePlatform.IPhonePlayer) || Application.platform == RuntimePlatform.Android )
		{
			// Mobile only: the remove-ads button stays hidden once removeAds is stored as 1.
			if(PlayerPrefs.GetInt("removeAds") != 1)
			{
				removeAds.SetActive(true);
			}
			else
			{
				removeAds.SetActive(false);
			}
		}

		if(PlayerPrefs.GetString("levelState") == "completed"){
			Debug.Log("compleeeeeeeeeeeee");
			int before;
			int current = PlayerPrefs.GetInt("level");//fetch current level
			before = current + 1;
			
			// Finishing the last level wraps to 1, so no level past TotalLevels is unlocked here.
			if(current == GameConfigurations.TotalLevels){
				current = 1;
				before = 1;
			}
			Debug.Log("incremented level:"+before + " Totoal Unlocked Levels:" +  PlayerPrefs.GetInt("UnlockedLevel")+ " current Level:" +current);
			
			Debug.Log("Setting Level number:" + before);
			// Unlocks only when the finished level is the highest unlocked. With UnlockedLevel 3,
			// finishing 3 sets it to 4, while replaying 2 leaves it at 3.
			if(current == PlayerPrefs.GetInt("UnlockedLevel")){
				PlayerPrefs.SetInt("UnlockedLevel",before);
			}
			PlayerPrefs.Save();

		}
		
		
		Debug.Log(PlayerPrefs.GetString("levelState") + "pppppppppppppppppppppp");
		// On the last level there is no next, so restart takes the next button's place.
		if(PlayerPrefs.GetInt("level") == GameConfigurations.TotalLevels){
						next.SetActive(false);
						restart.transform.position = next.transform.position;
				} else {
						next.SetActive(true);
					}
		if(PlayerPrefs.GetString("levelState") == "completed"){
			GameOver.SetActive(true);
			CompleteText.SetActive(true);
			GameConstants.gamePlayCount = PlayerPrefs.GetInt("gameCount",GameConstants.gamePlayCount);
			GameConstants.gamePlayCount++;
			PlayerPrefs.SetInt("gameCount",GameConstants.gamePlayCount);
			PlayerPrefs.Save();
			if(PlayerPrefs.GetString("rateUsDialog") == "rated"){
				RateUs.SetActive(false);
			}
			else if(GameConstants.gamePlayCount == 3){
				GameOver.SetActive(false);
				RateUs.SetActive(true);
				GameConstants.gamePlayCount = 1;
				PlayerPrefs.SetInt("gameCount",GameConstants.gamePlayCount);
				PlayerPrefs.Save();
				Debug.Log("Insid");
			}

			if(PlayerPrefs.GetInt("removeAds") != 1)
			{
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);//Show interstitial ad
			}
		}
		else if(PlayerPrefs.GetString("levelState") == "falied"){
			// Failed layout: shows the over text and moves restart into the next button's slot.
			GameOver.SetActive(true);
			CompleteText.SetActive(false);
			overText.SetActive(true);
			restart.transform.position = next.transform.position;
			next.SetActive(false);

			if(PlayerPrefs.GetInt("removeAds") != 1)
			{
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);//Show interstitial ad
			}
		}
		Debug.Log(GameConstants.gamePlayCount + "Consssssssssssss");
	}

	public void nextButtonAction(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ClickSound);
		// Increments the saved level before choosing the scene. Levels 1, 3, 5, 7 and 9 load
		// BeachScene, 2, 4, 6, 8 and 10 load BoatScene, and any other value loads nothing;
		// finishing level 4 thus loads BeachScene for level 5.
		PlayerPrefs.SetInt("level",PlayerPrefs.GetInt("level") + 1);
		PlayerPrefs.Save();
		Loading.SetActive(true);
		if(PlayerPrefs.GetInt("level") == 1 || PlayerPrefs.GetInt("level") == 3 || PlayerPrefs.GetInt("level") == 5
		   || PlayerPrefs.GetInt("level") == 7 || PlayerPrefs.GetInt("level") == 9)
		   Application.LoadLevel("BeachScene");
		else if(PlayerPrefs.GetInt("level") == 2 || PlayerPrefs.GetInt("level") == 8 || PlayerPrefs.GetInt("level") == 4
		        || PlayerPrefs.GetInt("level") == 10 || PlayerPrefs.GetInt("level") == 6)
		   Application.LoadLevel("BoatScene");
	}

	public void mainmeuButtonAction(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ClickSound);
		Loading.SetActive(true);
		Application.LoadLevel("MainMenu");
	}

	public void reloadAction(){
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ClickSound);
		Loading.SetActive(true);
		// Same level-to-scene mapping as nextButtonAction but without incrementing, so the current
		// level replays.
		if(PlayerPrefs.GetInt("level") == 1 || PlayerPrefs.GetInt("level") == 3 || PlayerPrefs.GetInt("level") == 5
		   || PlayerPrefs.GetInt("level") == 7 || PlayerPrefs.GetInt("level") == 9)
		   Application.LoadLevel("BeachScene");
		else if(PlayerPrefs.GetInt("level") == 2 || PlayerPrefs.GetInt("level") == 8 || PlayerPrefs.GetInt("level") == 4
		        || PlayerPrefs.GetInt("level") == 10 || PlayerPrefs.GetInt("level") == 6)
		   Application.LoadLevel("BoatScene");


	}

	public void RemveAdsClick(){
		// Starts the purchase of the product id removeAds through the assigned PurchaseHandler.
		PH.Purchase("removeAds");
	}
}
