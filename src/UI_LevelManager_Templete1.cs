/*
 * Drives a level-select screen. It logs the view, may show an interstitial ad, and unhides the
 * unlocked level buttons up to the saved UnlockedLevel. Clicking a button takes the level from the
 * button's sibling index, moves the highlight onto it, saves the choice in "level", and shows that
 * mission's text and image. A locked button opens lockedPanel instead. Play and Back load scenes
 * by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System.Linq;
using PlatformBuild;



public class UI_LevelManager_Templete1 : MonoBehaviour {
	public GameObject pressedimage;
	public Image MissionImage;
	public Sprite[] missionImages;
	public Text missiontext;
	/// <summary>
	/// Index 0 is empty so that level n reads textString[n] directly, while missionImages is read
	/// at n−1.
	/// </summary>
	string[] textString= new string[]{"","Congratulations on joining the esteemed forces! \nNow shoot some enemies to prove your skills. ","Lead the convoy in enemy territory and \ntake out armed terrorists!. ","Advance further into battlefield and\ndestroy 1 enemy vehicle and 6 soldiers! ","Good Job! You’ve earned the rank of a Corporal.\n Now advance to 2nd base with Army Jeep.","Infiltrate deep into enemy hideouts\n and eliminate their existence.","Artillery is here for your support! \nGet inside the Tank and \nfire some bombs on terrorist camps!","Terrorists have got the air support now. \nYour assignment is to destroy 6 \nenemy vehicles and 2 helicopters. ","Hello Sergeant! It’s time to go Airborne! \nFly in a gunship helicopter \nand clear the base from enemy.  ","You’ve shown some great skills. \nNow the battle is getting \nmore intense. Watch Out!","Get ready for the toughest battle of your life!\n Kill 3 Enemy Soldiers, \nDestroy 4 Vehicles and 2 Helicopters"};
	public GameObject Loading;
	public GameObject lockedPanel;
	public Sprite[] NormalImages, PressedImages;
	public GameObject[] levelNumbers;

	void Awake(){
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.Level_Panel); 
	}
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		setDefaultLevel ();

		if (PlayerPrefs.GetInt ("removeAds") != 1) {
			MoPubAds.showAd (MoPubAds._interstitialOnStartId);
		}


	}
	
	void setDefaultLevel()
	{
		// level is reset to 1 on every visit. GetInt returns 0 when no UnlockedLevel is saved, and
		// that 0 is replaced by the configured starting count.
		PlayerPrefs.SetInt("level", 1);
		if(PlayerPrefs.GetInt("UnlockedLevel") == 0)
			PlayerPrefs.SetInt("UnlockedLevel", GameConfigurations.UnlockedLevelsAtStart);
		Debug.Log("Unlocked level are :"+ PlayerPrefs.GetInt ("UnlockedLevel"));
		if (PlayerPrefs.GetInt("level") <= PlayerPrefs.GetInt("UnlockedLevel"))
		{
			// Hides child 0 of each unlocked button; with UnlockedLevel 3 this covers
			// levelNumbers[0..2], so the array needs at least that many entries.
			for (int i = 0; i < PlayerPrefs.GetInt("UnlockedLevel"); i++)
			{
				levelNumbers[i].transform.GetChild(0).gameObject.SetActive(false);
				
			}
		}
	
	}

	public void GetlevelSetImage(Image ClickedImage)
	{
		for(int i=0; i<levelNumbers.Length; i++)
		{
			levelNumbers[i].GetComponent<Image>().sprite = NormalImages[i];
		}
		// Sibling index is zero based, so the button at index 2 is level 3 and opens only when
		// UnlockedLevel is 3 or more.
		if(ClickedImage.transform.GetSiblingIndex()+1 <= PlayerPrefs.GetInt("UnlockedLevel"))
		{
			pressedimage.transform.position = ClickedImage.transform.position;
			pressedimage.transform.parent = ClickedImage.transform;
			PlayerPrefs.SetInt("level", ClickedImage.transform.GetSiblingIndex()+1);
			missiontext.text = textString[PlayerPrefs.GetInt("level")];
			MissionImage.sprite = missionImages[PlayerPrefs.GetInt("level")-1];
		}
		else
		{
			lockedPanel.SetActive(true);
		}
	}

	public void OnOK()
	{
		gameObject.GetComponent<AudioSource>().Play();	
		lockedPanel.SetActive(false);
	}

	public void OnBack()
	{
		gameObject.GetComponent<AudioSource>().Play();
		Debug.Log("on Back is called");
		Application.LoadLevel("MainMenu");
	}

	public void OnPlay()
	{
		gameObject.GetComponent<AudioSource>().Play();	
		Loading.SetActive(true);
		Application.LoadLevel("GunSelection");
	}
}
