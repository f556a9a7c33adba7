/*
 * Sets up a level scene from the saved "level" preference before any Start runs. It hides the
 * banner ad on Android and iPhone, logs a play view, writes the zone count and level number to the
 * UI, and activates one child map of this object. Odd levels 1–9 use children 0–4 in order. Even
 * levels share children: 2 and 8 use child 0, 4 and 10 use child 1, and 6 uses child 2.
 * LevelObjectiveManager calls HideAllControls by message when the level ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelActivator : MonoBehaviour {
	
	public GameObject SkubaCanvas;
	public GameObject ShootCanvas;
	public GameObject BoatCanvas_;
	public GameObject Canvas_Archer_;
	public GameObject LevelNo;
	public GameObject Boat_;
	public GameObject BoatJoyStick;
	public GameObject BoatCam;
	public GameObject LastLevelsMap;
	public GameObject BigMap;
	public GameObject PauseCanvas;
	public Text TotalZones;
	// Use this for initialization

	void Awake()
	{
		if (Application.platform == RuntimePlatform.Android ||  Application.platform == RuntimePlatform.IPhonePlayer)
		{
				MoPubAds.hideBanner();
		}
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.PlayGame);
	int  _level = PlayerPrefs.GetInt("level");
		// Levels 3, 4, 7, 9 and 10 get 3 zones, and the rest of 1–10 get 2. Any other value,
		// including 0 when the key is unset, leaves the text unchanged.
		switch (_level) {
		case 1:
			TotalZones.text=2.ToString();
			break;
		case 2:
			TotalZones.text=2.ToString();
			break;
		case 3:
			TotalZones.text=3.ToString();
			break;
		case 4:
			TotalZones.text=3.ToString();
			break;
		case 5:
			TotalZones.text=2.ToString();
			break;
		case 6:
			TotalZones.text=2.ToString();
			break;
		case 7:
			TotalZones.text=3.ToString();
			break;
		case 8:
			TotalZones.text=2.ToString();
			break;
		case 9:
			TotalZones.text=3.ToString();
			break;
		case 10:
			TotalZones.text=3.ToString();
			break;

		}
		if (PlayerPrefs.GetInt ("level") == 1 || PlayerPrefs.GetInt ("level") == 3 || PlayerPrefs.GetInt ("level") == 5 || PlayerPrefs.GetInt ("level") == 7 || PlayerPrefs.GetInt ("level") == 9) {
			// Each pass activates the same child, fixed by the level: level 5 turns on child 2, so
			// level 9 needs at least five children here.
			foreach( Transform map in gameObject.transform )
			{
				_level = PlayerPrefs.GetInt("level");
				switch (_level) {
				case 1:
					transform.GetChild (0).gameObject.SetActive (true);
					break;
				case 3:
					transform.GetChild (1).gameObject.SetActive (true);
					break;
				case 5:
					transform.GetChild (2).gameObject.SetActive (true);
					break;
				case 7:
					transform.GetChild (3).gameObject.SetActive (true);
					break;
				case 9:
					transform.GetChild (4).gameObject.SetActive (true);
					break;
				}
			}



		} else if (PlayerPrefs.GetInt ("level") == 2 || PlayerPrefs.GetInt ("level") == 8 || PlayerPrefs.GetInt ("level") == 4 || PlayerPrefs.GetInt ("level") == 10 || PlayerPrefs.GetInt ("level") == 6) {
			_level = PlayerPrefs.GetInt("level");
			switch (_level) {
			case 2:
			case 8:
				transform.GetChild (0).gameObject.SetActive (true);
				break;
			case 4:
			case 10:
				transform.GetChild (1).gameObject.SetActive (true);
				break;
			case 6:
				transform.GetChild(2).gameObject.SetActive(true);
				 break;

			}

		}
		LevelNo.GetComponent<Text>().text = PlayerPrefs.GetInt("level").ToString();
	
	}

	void Start () {
	
	}
	public void HideAllControls() {

		SkubaCanvas.SetActive (false);
		ShootCanvas.SetActive (false);
		PauseCanvas.SetActive (false);
		// The boat and archer canvases are turned off only when Canvas_Archer_ is assigned, and in
		// that case BoatCanvas_ must be assigned too.
		if (Canvas_Archer_ != null) {

			BoatCanvas_.SetActive (false);
			Canvas_Archer_.SetActive (false);


		}
	}

}
