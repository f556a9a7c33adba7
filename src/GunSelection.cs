/*
 * Lets the player page through the weapons allowed for the current level and start that level with
 * the chosen one. Start builds Guns_ from AllGuns using the saved "level" value. SwitchRight and
 * SwitchLeft move currentIndex through Guns_, showing one weapon at a time, plus the lock button
 * for a weapon whose unlock flag still reads 0. PlayButton either opens the lock dialogue or saves
 * the weapon name and loads the scene for the level. Buy_Btn_Clik passes the unlock key of the
 * weapon on show to PH.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GunSelection : MonoBehaviour 
{
	public GameObject[] AllGuns;
	public PurchaseHandler PH;
	public int currentIndex;
	bool FirstTime;
	public GameObject[] SpeedPArameters;

	public GameObject Loading_;
	public GameObject[] Guns_;
	public GameObject LockBtn;
	public GameObject LockDialogue_;

	private void Awake()
	{
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.GunSelection);
	}

	void Start () 
	{
		currentIndex = 0;
		FirstTime = false;
		// Odd levels 1 to 9 offer the first two entries of AllGuns and even levels 2 to 10 the
		// first four. Any other level value leaves Guns_ as assigned in the Inspector.
		if(PlayerPrefs.GetInt("level") == 1 || PlayerPrefs.GetInt("level") == 3 || PlayerPrefs.GetInt("level") == 5 || PlayerPrefs.GetInt("level") == 7 || PlayerPrefs.GetInt("level") == 9)
		{
			Guns_ = new GameObject[2];
			Guns_[0] = AllGuns[0];Guns_[1] = AllGuns[1];
		}
		else if(PlayerPrefs.GetInt("level") == 2 || PlayerPrefs.GetInt("level") == 8 || PlayerPrefs.GetInt("level") == 4 || PlayerPrefs.GetInt("level") == 10 || PlayerPrefs.GetInt("level") == 6)
		{
			Guns_ = new GameObject[4];
			Guns_[0] = AllGuns[0];Guns_[1] = AllGuns[1];
			Guns_[2] = AllGuns[2];Guns_[3] = AllGuns[3];
		}
	}

	public void SwitchRight()
	{
		LockDialogue_.SetActive(false);
		LockBtn.SetActive(false);
		// The index stops at the last entry: with four weapons, pressing right at index 3 keeps it
		// at 3.
		if(currentIndex < Guns_.Length-1)
		{
			currentIndex++;
		}
		if(currentIndex < Guns_.Length)
		{
			Guns_[currentIndex].SetActive(true);

			// A weapon counts as locked when its object is named RifleGun or BowArrow and the
			// matching PlayerPrefs key reads 0. GetInt also returns 0 when that key was never set.
			if((((Guns_[currentIndex].gameObject).name.Equals("RifleGun") && PlayerPrefs.GetInt("Rifle_Gun_Unlock") == 0)) || 
			   (((Guns_[currentIndex].gameObject).name.Equals("BowArrow") && PlayerPrefs.GetInt("Bow_Arrow_Unlock") == 0)))
			{
				LockBtn.SetActive(true);
			}
			Guns_[currentIndex-1].SetActive(false);
		}
	}

	public void SwitchLeft()
	{
		LockDialogue_.SetActive(false);
		LockBtn.SetActive(false);
		if(currentIndex > 0)
		{
			currentIndex--;
		}
		Debug.Log("CurrentIndexCamera"+currentIndex);

		if(currentIndex < Guns_.Length)
		{
			Guns_[currentIndex].SetActive(true);

			if((((Guns_[currentIndex].gameObject).name.Equals("RifleGun") && PlayerPrefs.GetInt("Rifle_Gun_Unlock") == 0)) || 
			   (((Guns_[currentIndex].gameObject).name.Equals("BowArrow") && PlayerPrefs.GetInt("Bow_Arrow_Unlock") == 0)))
			{
				LockBtn.SetActive(true);
			}
			Guns_[currentIndex+1].SetActive(false);
		}
	}

	public void PlayButton()
	{
		if(((Guns_[currentIndex].gameObject).name.Equals("RifleGun") && PlayerPrefs.GetInt("Rifle_Gun_Unlock") == 0) || 
		   ((Guns_[currentIndex].gameObject).name.Equals("BowArrow") && PlayerPrefs.GetInt("Bow_Arrow_Unlock") == 0))
		{
			LockDialogue_.SetActive(true);
		}
		else
		{
			LockDialogue_.SetActive(false);
			PlayerPrefs.SetString("SelectedWeapon", Guns_[currentIndex].name);
			PlayerPrefs.Save();
			Debug.Log(PlayerPrefs.GetString("SelectedWeapon"));
			Loading_.SetActive(true);
			// Every weapon in AllGuns is hidden, not only those in Guns_, while the loading object
			// shows.
			foreach(GameObject other in AllGuns)
			{
				other.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt("level") == 1 || PlayerPrefs.GetInt("level") == 3 || PlayerPrefs.GetInt("level") == 5 || PlayerPrefs.GetInt("level") == 7 || PlayerPrefs.GetInt("level") == 9)//Land Missions
			{
				Application.LoadLevel("BeachScene");
			}
			else if(PlayerPrefs.GetInt("level") == 2 || PlayerPrefs.GetInt("level") == 8 || PlayerPrefs.GetInt("level") == 4 || PlayerPrefs.GetInt("level") == 10 || PlayerPrefs.GetInt("level") == 6)
			{
				Application.LoadLevel("BoatScene");
			}
		}
	}

	public void BackButton()
	{
		// Hides the parent of this object, which closes the whole selection panel without leaving
		// the scene.
		gameObject.transform.parent.gameObject.SetActive(false);
	}

	public void BackBtn_Click()
	{
		Application.LoadLevel("LevelSelection_New");
	}

	#region IAP
	public void Buy_Btn_Clik()
	{
		if(Guns_[currentIndex].gameObject.name.Equals("RifleGun"))
		{
			Debug.Log("Rifle-----------");
			// The key passed to Purchase is the same PlayerPrefs key that the lock checks read.
			PH.Purchase("Rifle_Gun_Unlock");
		}
		else if(Guns_[currentIndex].gameObject.name.Equals("BowArrow"))
		{
			Debug.Log("Bow-----------");
			PH.Purchase("Bow_Arrow_Unlock");
		}
	}

	public void Cross_Btn_Clik()
	{
		LockDialogue_.SetActive(false);
	}

	public void LockDialogue_Enable()
	{
		LockDialogue_.SetActive(true);
	}
	#endregion
}
