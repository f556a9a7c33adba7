/*
 * Drives the player's weapons: it keeps one weapon group active, plays the matching animation and
 * sound, spawns projectiles, and damages whatever the crosshair ray last hit. Each frame Update
 * casts a ray from ShipGunSponer, tints the crosshair and stores the result in hit; OnGunshipFire
 * later reads that stored hit, at once for rifle and spear gun or 1.3 seconds later for bow and
 * spear throw. Firee records Current_weapon, which ShootSharks needs to pick its path. Ray_Range
 * comes from SwitchWeapon and DamageFactor from Damage_Factor, both keyed to which weapon object
 * is active.
 */
using UnityEngine;
using System.Collections;

public class Animator_Controller : MonoBehaviour
{

	/// <summary>
	/// Set to this object in Start; its Animator receives the shot parameters.
	/// </summary>
	GameObject Player_;

	public float Speed=500;
	public bool IsShoot_=true;

	public GameObject BulletePrefab;
	public GameObject BulletArrow;
	/// <summary>
	/// Prefab picked by Firee for the next shot; Bullet_delay and Instantiate_Bullet_Normal spawn
	/// whatever is stored here.
	/// </summary>
	GameObject Bullets_;

	public GameObject Bow_Arrow_Weapon;
	public GameObject Gun_Rifle_weapon;
	public GameObject SpearGun_Weapon;
	public GameObject Spear_throw;
	public GameObject[] Bow_Arrow_Weapon_Objects;


	public GameObject Spawner_Rifle;
	public GameObject Spawner_Bow;
	/// <summary>
	/// Spawn point picked by Firee: Spawner_Bow for bow and spear throw, Spawner_Rifle for rifle
	/// and spear gun.
	/// </summary>
	GameObject Spawner;

	public GameObject SwitchWeaponDialogue;

	public GameObject FireBtn;

	public GameObject ShipGunSponer;
	public GameObject crossair;
	public Sprite redcrossair_ship;
	public Sprite whitecrosair_ship;
	public GameObject[] SharkAreas;
	/// <summary>
	/// Kills are reported to the LevelObjectiveManager on this area.
	/// </summary>
	GameObject CurrentSharkAreaa;
	public AudioClip GunSound;
	public AudioClip SpearSound;
	public AudioClip BowArrowSound;
	public AudioClip SharkKillSound;
	public GameObject BloodPrefab;
	public GameObject Player_Obj2;
	GameObject KilledShark;

	public GameObject Archer_Target;
	Vector3 Archer_Targ_Temp;

	/// <summary>
	/// Written by the raycast in Update and read later by OnGunshipFire, so firing acts on the most
	/// recent ray result.
	/// </summary>
	RaycastHit hit;
	float DamageFactor;
	/// <summary>
	/// Set only by Firee and read by ShootSharks, so Firee has to run before ShootSharks.
	/// </summary>
	string Current_weapon;
	bool IsFire_On;
	/// <summary>
	/// Starts as 1024 (layer 10 alone); Start inverts it so the ray tests every layer except 10.
	/// </summary>
	LayerMask layerMask = 1 << 10;
	/// <summary>
	/// Zero until SwitchWeapon sets 55 or 35, so before a weapon is chosen the ray has zero length.
	/// </summary>
	float Ray_Range;

	public GameObject LevelObjectiveManager_;

	public GameObject ObjectiveStrip_;
	public GameObject SwitchWeapon_Lock_Dialogue;
	public GameObject PauseCanvas_;
	public GameObject Player_Obj_Sound;

	// Use this for initialization
	void Start () 
	{
		layerMask = ~layerMask;
		IsFire_On = false;
		Player_ = this.gameObject;
		// Runs before SwitchWeapon, so the area is taken from whatever areas are active when the
		// scene starts.
		ActivateCurrentSharkAreaa ();
		// Uses the weapon objects active before SwitchWeapon below changes them; OnGunshipFire
		// recomputes it on every hit.
		Damage_Factor ();
		// Saved so Update can put the target back once the downward tilt ends.
		Archer_Targ_Temp = Archer_Target.transform.localPosition;
		// Restores the weapon saved in PlayerPrefs; a name matching no case only re-shows the
		// pause canvas.
		SwitchWeapon (PlayerPrefs.GetString ("SelectedWeapon"));
	}
	public void ActivateCurrentSharkAreaa()
	{
		// Later matches overwrite earlier ones, so with several active areas the last in the array
		// wins; with none, CurrentSharkAreaa stays unset.
		for (int i = 0; i < SharkAreas.Length; i++) 
		{
			if(SharkAreas[i].activeInHierarchy)
			{
				CurrentSharkAreaa = SharkAreas[i].gameObject;
				Debug.Log ("Current-----" + CurrentSharkAreaa.name);
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
		if (Physics.Raycast (ShipGunSponer.transform.position, ShipGunSponer.transform.forward, out hit, Ray_Range, layerMask)) 
		{
			// Only these two tags count as targets; any other hit, or no hit, shows the white
			// crosshair.
			if(hit.collider.tag=="NavyShip" || hit.collider.tag=="Submarine")
			{
				crossair.GetComponent<SpriteRenderer>().sprite=redcrossair_ship;
			}
			else
			{
				crossair.GetComponent<SpriteRenderer>().sprite=whitecrosair_ship;
			}
			
		}
		else
		{
			crossair.GetComponent<SpriteRenderer>().sprite=whitecrosair_ship;
		}
		Debug.DrawRay(ShipGunSponer.transform.position, ShipGunSponer.transform.forward * Ray_Range , Color.red,layerMask);

		// Eulerangles run 0 to 360, so a tilt down of more than 12 degrees moves the target;
		// upward tilts wrap to near 360 and are left out.
		if (this.gameObject.transform.localEulerAngles.x > 12 && this.gameObject.transform.localEulerAngles.x < 180) {
			// Fixed local position used while the view tilts down past 12 degrees.
			Archer_Target.transform.localPosition=new Vector3(0f,1.6f,2.9f);
		} 
		else 
		{
			 Archer_Target.transform.localPosition=Archer_Targ_Temp;
		}
		
	}
	public void RifleShot(bool value)
	{
		Player_.GetComponent<Animator> ().SetBool ("RifleShoot", value);
	}
	public void ThrowShot(bool value)
	{
		Player_.GetComponent<Animator> ().SetBool ("Throw", value);
	}
	public void BowShot(bool value)
	{
		// Uses a trigger, not a bool, so the bow animation starts once per call whatever value is
		// passed.
		Player_.GetComponent<Animator> ().SetTrigger ("BowShot_");
		value = false;
	}





	/// <summary>
	/// The first active weapon object in the order bow, rifle, spear gun, spear throw decides the
	/// shot.
	/// </summary>
	public void Firee(bool value)
	{
		// Bow And Arrow
		if (Bow_Arrow_Weapon.activeInHierarchy)
		{
			if (value)
			{
				// Shows the arrow on the bow; Bullet_delay hides it again when it spawns the arrow
				// one second later.
				Bow_Arrow_Weapon_Objects[0].gameObject.SetActive(true);
				Spawner = Spawner_Bow;
				Bullets_ = BulletArrow;
				StartCoroutine (Bullet_delay (1));
				BowShot (value);
			}
			
			// Recorded even when value is false, so ShootSharks still sees the bow.
			Current_weapon = "Bow";
		}

		// Gun Rifle
		else if (Gun_Rifle_weapon.activeInHierarchy)
		{
			// Rifle and spear gun spawn their bullet at once with no delay, after the animator
			// bool is set to value.
			Spawner = Spawner_Rifle;
			RifleShot (value);
			Bullets_=BulletePrefab;
			Instantiate_Bullet_Normal();
			Current_weapon="Rifle";
		
		}

		// Spear Gun
		else if (SpearGun_Weapon.activeInHierarchy)
		{
			
			Spawner = Spawner_Rifle;
			RifleShot (value);
			Bullets_=BulletePrefab;
			Instantiate_Bullet_Normal();
			Current_weapon="SpearGun";
			
		}

		// Spear Throe
		else if (Spear_throw.activeInHierarchy && value)
		{
		
			// Reached only with value true; a false value leaves Current_weapon as it was.
			Spawner = Spawner_Bow;
			Bullets_=BulletArrow;
			// Half-second delay before the spear spawns; Bullet_delay also hides
			// Bow_Arrow_Weapon_Objects[0].
			StartCoroutine(Bullet_delay(0.5f));
			ThrowShot (value);
			Current_weapon="SpearThrow";
		}
	
		
	}


	private void Instantiate_Bullet_Normal()
	{
		// Identity rotation, unlike Bullet_delay which copies the spawner's rotation; force is
		// Speed (500 by default) along the spawner's forward axis and the copy is destroyed after
		// 2 seconds.
		GameObject bullete = Instantiate (Bullets_, Spawner.transform.position,Quaternion.identity) as GameObject;
		
		bullete.GetComponent<Rigidbody> ().AddForce (Spawner.transform.forward * Speed);
		Destroy (bullete.gameObject, 2);
	}
	/// <summary>
	/// Reads Spawner and Bullets_ only after the wait, so a Firee call during the delay changes
	/// what this spawns.
	/// </summary>
	IEnumerator Bullet_delay(float delayy)
	{
		yield return new WaitForSeconds(delayy);
		
		Bow_Arrow_Weapon_Objects [0].gameObject.SetActive (false);
		GameObject bullete = Instantiate (Bullets_, Spawner.transform.position,Spawner.transform.rotation) as GameObject;
		
		bullete.GetComponent<Rigidbody> ().AddForce (Spawner.transform.forward * Speed);
		Destroy (bullete.gameObject, 2);
	}


	public void SwitchWeapon_Dialogue()
	{
		SwitchWeaponDialogue.SetActive (true);
		PauseCanvas_.SetActive (false);
		// SpearThrow and SpearGun entries are always shown; for BowArrow and RifleGun, child 0
		// shows while locked and is hidden once the unlock flag equals 1, and a locked entry's own
		// visibility is left as it is.
		foreach(Transform child in SwitchWeaponDialogue.transform)
		{
			switch(child.name)
			{
			case "SpearThrow":
					child.gameObject.SetActive(true);
					break;

			case "SpearGun":
				child.gameObject.SetActive(true);
				break;

			case "BowArrow":
				if(PlayerPrefs.GetInt("Bow_Arrow_Unlock")==1)
				{
					child.gameObject.SetActive(true);
					child.gameObject.transform.GetChild(0).gameObject.SetActive(false);
				}
				else
				{
					child.gameObject.transform.GetChild(0).gameObject.SetActive(true);
				}
				break;

			case "RifleGun":
				if(PlayerPrefs.GetInt("Rifle_Gun_Unlock")==1)
				{
					child.gameObject.SetActive(true);
					child.gameObject.transform.GetChild(0).gameObject.SetActive(false);
				}
				else
				{
					child.gameObject.transform.GetChild(0).gameObject.SetActive(true);
				}
				break;
			}
		}

	}
	/// <summary>
	/// Activates one weapon group, deactivates the others, sets the ray length (55 for rifle and
	/// bow, 35 for both spear weapons) and closes the switch dialogue.
	/// </summary>
	public void SwitchWeapon(string WeaponName)
	{
		switch (WeaponName) 
		{


		case "RifleGun":
				if(PlayerPrefs.GetInt("Rifle_Gun_Unlock")==1)
				{
					Gun_Rifle_weapon.SetActive (true);
					SpearGun_Weapon.SetActive (false);
					foreach (GameObject objj in Bow_Arrow_Weapon_Objects) {
						objj.gameObject.SetActive (false);
					}
					Spear_throw.SetActive (false);
					Ray_Range = 55;
					SwitchWeaponDialogue.SetActive (false);
				}
				else
				{
					// The current weapon stays active and the switch dialogue stays open while the
					// lock dialogue shows.
					SwitchWeapon_Lock_Dialogue.SetActive(true);
				}
				break;

		case "SpearGun":
				SpearGun_Weapon.SetActive (true);
				Gun_Rifle_weapon.SetActive (false);
				foreach (GameObject objj in Bow_Arrow_Weapon_Objects) {
					objj.gameObject.SetActive (false);
				}
				Spear_throw.SetActive (false);
				Ray_Range = 35;
				SwitchWeaponDialogue.SetActive (false);
				break;
			
		case "BowArrow":
				if(PlayerPrefs.GetInt("Bow_Arrow_Unlock")==1)
				{
					foreach (GameObject objj in Bow_Arrow_Weapon_Objects) {
						objj.gameObject.SetActive (true);
					}
					Gun_Rifle_weapon.SetActive (false);
					SpearGun_Weapon.SetActive (false);
					Spear_throw.SetActive (false);
					Ray_Range = 55;
					SwitchWeaponDialogue.SetActive (false);
				}
				else
				{
					SwitchWeapon_Lock_Dialogue.SetActive(true);
				}
				break;

			case "SpearArrow":
					foreach (GameObject objj in Bow_Arrow_Weapon_Objects) {
						objj.gameObject.SetActive (false);
					}
					Gun_Rifle_weapon.SetActive (false);
					SpearGun_Weapon.SetActive (false);
					Spear_throw.SetActive (true);
					Ray_Range = 35;
					SwitchWeaponDialogue.SetActive (false);
				break;
		}
		// Runs for every name, matched or not, undoing the hide done in SwitchWeapon_Dialogue.
		PauseCanvas_.SetActive (true);
	}
	public void Switch_weapon_Lock_Dialogue_Clik()
	{
		SwitchWeapon_Lock_Dialogue.SetActive (false);
		// Closes both dialogues without reopening PauseCanvas_, which SwitchWeapon_Dialogue hid.
		SwitchWeaponDialogue.SetActive (false);
	}
	public void Play_Gun_Sound()
	{
		// Spear throw is checked before rifle and spear gun, which share GunSound.
		if (Bow_Arrow_Weapon.activeInHierarchy) {
			Player_Obj_Sound.GetComponent<AudioSource> ().PlayOneShot (BowArrowSound);
		} 
		else if (Spear_throw.activeInHierarchy)
		{
			Player_Obj_Sound.GetComponent<AudioSource> ().PlayOneShot (SpearSound);
			
		}
		else if (Gun_Rifle_weapon.activeInHierarchy || SpearGun_Weapon.activeInHierarchy)
		{
			Player_Obj_Sound.GetComponent<AudioSource> ().PlayOneShot (GunSound);
		}

	}
	

	
	public void OnGunshipFire()
	{
		// No damage is dealt while Time.timeScale is zero.
		if (Time.timeScale > 0) 
		{
			if(hit.collider)
			{
				if(hit.collider.tag=="NavyShip" || hit.collider.tag=="Submarine")
				{
					hit.collider.GetComponent<hoMove> ().Stop ();
					hit.collider.GetComponent<EnemyAI>().enabled=true;

					// Recomputed per hit so damage follows the weapon active at that moment.
					Damage_Factor();
					GameObject bloodEffect = Instantiate(BloodPrefab,hit.collider.transform.position,hit.collider.transform.rotation) as GameObject;
					Destroy(bloodEffect,0.5f);
					// Child 3's x scale serves as the target's health: each hit subtracts
					// DamageFactor and a value below 0.09 counts as a kill. Starting from 1, rifle
					// (0.5) kills on the 2nd hit (0.5, 0), spear gun (0.33) on the 3rd (0.67,
					// 0.34, 0.01), bow and spear throw (0.25) on the 4th.
					if(hit.collider.gameObject.transform.GetChild(3).localScale.x > 0)
					{
						hit.collider.gameObject.transform.GetChild(3).localScale-=new Vector3(DamageFactor,0,0);
						if(hit.collider.gameObject.transform.GetChild(3).localScale.x < 0.09)
						{
							
							
							Player_Obj2.GetComponent<AudioSource> ().Play();
							// The added Rigidbody hands the body to physics, and the Untagged tag
							// stops later rays from turning the crosshair red or dealing damage.
							hit.collider.gameObject.AddComponent<Rigidbody>();
							hit.collider.gameObject.tag="Untagged";
							KilledShark=hit.collider.gameObject;
							StartCoroutine(HideSharks(KilledShark));
							Debug.Log("Killed");
							// Needs CurrentSharkAreaa to have been set by
							// ActivateCurrentSharkAreaa.
							CurrentSharkAreaa.gameObject.GetComponent<LevelObjectiveManager>().SendMessage("Shark_Killing_Status");
						}
						
						
					}
					hit.collider.gameObject.GetComponent<hoMove> ().Stop ();
					hit.collider.gameObject.GetComponent<hoMove> ().enabled=false;
					hit.collider.gameObject.GetComponent<EnemyAI> ().enabled = true;
				
				}

		
			}


		}
		
	}
	public void ShootSharks()
	{
		// Bow and spear throw wait 1.3 seconds in DelayedFire before damage; the sound plays at
		// once in both branches.
		if (Current_weapon.Equals ("Bow") || Current_weapon.Equals ("SpearThrow"))
		{
			StartCoroutine (DelayedFire ());
			this.Play_Gun_Sound();
		
		}
		else if (Current_weapon.Equals ("SpearGun") || Current_weapon.Equals ("Rifle")) 
		{
			OnGunshipFire ();
			this.Play_Gun_Sound();
		}

	}
	IEnumerator DelayedFire()
	{
		yield return new WaitForSeconds (1.3f);
		OnGunshipFire ();
	}
	IEnumerator HideSharks(GameObject shark)
	{
		// The killed target stays visible for half a second before it is deactivated.
		yield return new WaitForSeconds(0.5f);
		shark.SetActive (false);
	}
	void OnCollisionEnter(Collision cols)
	{
		// Touching the object named WaterSurface ends the level as failed.
		if (cols.gameObject.name.Equals ("WaterSurface"))
		{
			LevelObjectiveManager_.GetComponent<LevelActivator> ().SendMessage("HideAllControls");
			ObjectiveStrip_.GetComponent<Animation>().Play();
			ObjectiveStrip_.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text="Mission Failed!";
			StartCoroutine(_Over_delay());
		}
	}

	/// <summary>
	/// After 2 seconds stores the level state in PlayerPrefs and loads the GameOver scene.
	/// </summary>
	IEnumerator _Over_delay()
	{
		yield return new WaitForSeconds (2f);
		PlayerPrefs.SetString("levelState","falied");
		PlayerPrefs.Save ();
		Application.LoadLevel ("GameOver");
	}

	/// <summary>
	/// If no weapon object is active, DamageFactor keeps its previous value, which starts at zero.
	/// </summary>
	public void Damage_Factor()
	{
		if (Bow_Arrow_Weapon.activeInHierarchy)
		{
			DamageFactor = 0.25f;
		} 
		else if (Gun_Rifle_weapon.activeInHierarchy)
		{
			DamageFactor=0.5f;
		}
		else if (SpearGun_Weapon.activeInHierarchy)
		{
			DamageFactor=0.33f;
		}
		else if (Spear_throw.activeInHierarchy)
		{
			DamageFactor=0.25f;
		}
	}

}
