/*
 * Keeps one GameManager that can outlive scene loads and holds level, vehicle, currency, game-over
 * and test-mode values. The instance getter first searches the scene and creates a new persistent
 * object only if none is found. Start loads the unlocked-level count and rated flag from
 * PlayerPrefs and counts each run. Only the rated flag and run count are written back; the other
 * properties live in memory only.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{

	
	
	static GameManager _instance = null;
	int _currency;
	int _GameCounter;
	int _levelNumber =1;
	int _vehicleNumber=1;
	int _unlockedvehicleNumber=1;
	int _unlockedLevels =1;
	
	bool _rated = false;
	
	bool _testMode = false;

    GameOverState _gameOverState;

	static public bool isActive
	{
		// Reports whether an instance is cached without creating one, unlike instance.
		get {return _instance != null; }
	}
	
	static public GameManager instance 
	{
		get 
		{
			if (_instance == null)
			{
				// A GameManager found this way is not passed to DontDestroyOnLoad here.
				_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
				
				//Tell Unity Not To destroy this Object on Load
				if (_instance == null)
				{
					GameObject go = new GameObject("_gamemanager");
					DontDestroyOnLoad (go);
					
					_instance = go.AddComponent<GameManager>();
				}
			}
		
			return _instance;
		}
	}

	public void Start()
	{
		Debug.Log("GameManager StartCalled From Scene: " + Application.loadedLevelName);
		Debug.Log("Initilizing GameManager");
	
		LoadPersistantProperites ();
		
	}
	
	void Update()
	{
	
	}

	
	
	void LoadPersistantProperites()
	{
		Debug.Log("Loading Persistant Properites of GameManger");
		
		// Falls back to GameConfigurations.UnlockedLevelsAtStart when the key was never saved.
		_unlockedLevels = PlayerPrefs.GetInt("unlockedLevelsKey", GameConfigurations.UnlockedLevelsAtStart);
		
		
		
	
		if (PlayerPrefs.GetString ("Rateuskey") == "true")
		{
			_rated = true;
		}
		
		
		_GameCounter = PlayerPrefs.GetInt("gamecountkey", 0);
		// Incremented on each Start and saved right away, so the first run stores 1.
		_GameCounter++;
		
		//Update it on Disk
		PlayerPrefs.SetInt("gamecountkey", _GameCounter);
		
		//Save It
		PlayerPrefs.Save();
		
	
	}



	public void Rateus ()
	{
		_rated = true;
		
		PlayerPrefs.SetString ("Rateuskey", "true");
		PlayerPrefs.Save ();
	}
	
	// Level Completed 
	public void LevelCompleted ()
	{
		// Inrease Level Number
		_levelNumber ++;
	}
	
	
	public int LevelNumber
	{
		
		set
		{
			_levelNumber = value;
		}
		
		get
		{
			return _levelNumber;
		}
		
	}
	
	
	public int VeichleNumber
	{
		
		set
		{
			_vehicleNumber = value;
		}
		
		get
		{
			return _vehicleNumber;
		}
		
	}
	
	
	public int Currency
	{
		set
		{
			_currency = value;
		}
		
		get
		{
			return _currency;
		}
	}
	
	public int GameCounter
	{
		get
		{
			return _GameCounter;
		}
	}
	
	
	public bool TestMode
	{
		get
		{
			return _testMode;
		}
		
		set
		{
			_testMode = value;
		}
	}

    public GameOverState gameOverState
    {
        get { return _gameOverState; }
        set { _gameOverState = value; }
    }

}
