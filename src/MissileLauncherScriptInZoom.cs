/*
 * Drives the zoomed weapon view. Each frame it colours the crosshair by what lies at the centre of
 * the machine-gun camera. Touches that hit a FireButton collider through HUDCamera fire either a
 * missile or a machine-gun shot, chosen by Constants.isMachineGunSelected. Each weapon's rate goes
 * through Toggle on its own Timer, made from prefab_timer in Start. A missile gets a
 * MissileTrajectory target when a ray from the centre of PlayerCamera hits a tagged vessel, heli
 * or building.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissileLauncherScriptInZoom : MonoBehaviour {
 
	public Text text;
 	public GameObject gunpipe;
	public GameObject missile;

	public Camera HUDCamera;
	public GameObject prefab_timer;   /// THIS IS THE TIMER THAT LIMITS THE FIRE RATE
	Timer SniperFireTimer;
	Timer MachineGunFireTimer;
    
	public GameObject player; // reference to find the player plane
	int enemyLayer;
	GameObject Target;
	GameObject thisMissile;
	public Camera PlayerCamera;
	public Camera MachineGunCamera;
	public GameObject SpawnPosition;
	public GameObject MachineGunSpawnPosition;
	public GameObject Bullet;
	public GameObject CrossHairImage;
	public Sprite CrossHairRed;
	public Sprite CrossHairGreen;
	/// <summary>
	/// Read once at Start, so a later change of screen size is not picked up here.
	/// </summary>
	float screenCenterX;
	float screenCenterY;

	public GameObject Muzzle1;
	public GameObject Muzzle2;
	// Use this for initialization
	void Start () {

		// Integer division happens before the float conversion, so a width of 1081 gives 540, not
		// 540.5.
		screenCenterX = Screen.width/2;
		screenCenterY = Screen.height/2;
		// The muzzle flashes start hidden. FireMachineGunShot shows them, and MachineGunFire hides
		// them when the timer refuses a shot.
		Muzzle1.SetActive (false);
		Muzzle2.SetActive (false);

		// The missile timer gets duration 2 and the machine-gun timer gets 0.5. Fire and
		// MachineGunFire check them through Toggle.
		SniperFireTimer = CreateTimer(2f);
		SniperFireTimer.StartTimer();

		MachineGunFireTimer = CreateTimer(0.5f);
		MachineGunFireTimer.StartTimer();

	}
	
	// Update is called once per frame
	void Update () {
		// if I want to have a ray in between for tracking enemy fighters
		Ray PlayerCameraPoint = PlayerCamera.ScreenPointToRay(new Vector3(screenCenterX,screenCenterY,0));

		Ray MachineGunCameraPoint = MachineGunCamera.ScreenPointToRay(new Vector3(screenCenterX,screenCenterY,0));

		RaycastHit crossHairhit;
		// Only a hit on one of the listed tags turns the crosshair red, and only a miss turns it
		// green. A hit on any other tag leaves the previous frame's sprite in place.
		if (Physics.Raycast (MachineGunCameraPoint, out crossHairhit)) {




			if (crossHairhit.collider.tag == "Submarine" || 
			    crossHairhit.collider.tag == "FishingBoat" ||
			    crossHairhit.collider.tag == "NavyShip" ||
			    crossHairhit.collider.tag == "RescueBoat" ||
			    crossHairhit.collider.tag == "WoodenBoat" ||
			    crossHairhit.collider.tag == "Yacht" ||
			    crossHairhit.collider.tag == "Heli" ||
			    crossHairhit.collider.tag == "Building") {


				Debug.Log("cross focus check got ot red");
				CrossHairImage.GetComponent<SpriteRenderer>().sprite = CrossHairRed;
			}

		} else {

			CrossHairImage.GetComponent<SpriteRenderer>().sprite = CrossHairGreen;
		}



		if (Input.touchCount > 0)
		{
			
			int iNumTouches = Input.touchCount;
			// Every touch in the frame is tested, so two touches on the fire button call the fire
			// method twice, and each call still goes through its timer.
			for (int idx = 0; idx < iNumTouches; idx++)
			{
				RaycastHit hit;
				
				Ray ray = HUDCamera.ScreenPointToRay(Input.GetTouch(idx).position);
				if(Physics.Raycast(ray, out hit))
				{
					
					if(hit.collider.tag == "FireButton")
					{
						
						if(Constants.isMachineGunSelected==false)
						{

							Fire();
						}
						else
						{

							MachineGunFire();
						
						}
					}
				}	
			}
		}

	}
	
	/////////////////////////////////////////////////////////////////////////////////////////////////////////
	
	Timer CreateTimer(float delay_)
	{
		// Each call instantiates a separate timer object, so the two weapons keep independent
		// timer state.
		GameObject timerObj = (GameObject)Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);   /// THIS IS THE INSTANTIATION OF THE TIMER 
		Timer timerCompo = timerObj.GetComponent<Timer> ();
		timerCompo.SetTimeDuration(delay_);
		return timerCompo;
	}
	
	/////////////////////////////////////////////////////////////////////////////////////////////////////////
	public void Fire()
	{
		
		if (SniperFireTimer.Toggle())
		{
			FireOneShot();
		}	
	}
	

	public void MachineGunFire()
	{
		
		// Flashes that FireMachineGunShot switched on are switched off only here, on a call the
		// timer refuses.
		if (MachineGunFireTimer.Toggle())
		{
			FireMachineGunShot();
			
		}	
		else
		{
			Muzzle1.SetActive(false);
			Muzzle2.SetActive(false);
		}
	}



	public void FireOneShot()
	{
		   // Reads the current screen size, unlike Update, which uses the centre cached in Start.
		   float x = Screen.width/2;
			float y = Screen.height/2;
			
			// if I want to have a ray in between for tracking enemy fighters
			Ray PlayerCameraPoint = PlayerCamera.ScreenPointToRay(new Vector3(x,y,0));
			
			
			Debug.DrawRay(PlayerCameraPoint.origin, PlayerCameraPoint.direction * 1000, Color.yellow);
			Debug.DrawRay (new Vector3(x,y,0), transform.forward);
			
			RaycastHit hit;
			Vector3 spawnPosition = SpawnPosition.transform.position;
			thisMissile = (GameObject)Instantiate (missile, spawnPosition, transform.rotation);
			GameObject.Find("SoundManager").SendMessage("Missile_Launch");
			// The missile ignores this object's collider, so it cannot collide with the launcher
			// as it spawns.
			Physics.IgnoreCollision(thisMissile.GetComponent<Collider>(), GetComponent<Collider>());

			// With no hit, or a hit on another tag, Target stays unset, and MissileTrajectory then
			// flies the missile without steering.
			if (Physics.Raycast (PlayerCameraPoint, out hit))
			{			
				
				if (hit.collider.tag == "Building"||
				    hit.collider.tag == "FishingBoat"||
				    hit.collider.tag == "NavyShip"||
				    hit.collider.tag == "RescueBoat"||
				    hit.collider.tag == "WoodenBoat"||
				    hit.collider.tag == "Yacht"||
				    hit.collider.tag == "Heli")
				
				{
					thisMissile.GetComponent<MissileTrajectory>().Target = hit.collider.gameObject;
				}
			}	
		
	
	}

	
	public void FireMachineGunShot()
	{



		gunpipe.GetComponent<Animation> ().Play ();

		Debug.Log ("machine gun Fire ////////////////");
		Muzzle1.SetActive (true);
		Muzzle2.SetActive (true);
		float x = Screen.width;
			float y = Screen.height;
			
			// if I want to have a ray in between for tracking enemy fighters
		Ray PlayerCameraPoint = MachineGunCamera.ScreenPointToRay(new Vector3(x,y,0));
			
			
			Debug.DrawRay(PlayerCameraPoint.origin, PlayerCameraPoint.direction * 1000, Color.yellow);
			Debug.DrawRay (new Vector3(x,y,0), transform.forward);
			
			RaycastHit hit;
			Vector3 spawnPosition = MachineGunSpawnPosition.transform.position;
			thisMissile = (GameObject)Instantiate (Bullet, spawnPosition, MachineGunSpawnPosition.transform.rotation);
			// A single push of 20000 along the bullet's own forward. The bullet takes its rotation
			// from MachineGunSpawnPosition. The default force mode divides the resulting velocity
			// change by the rigidbody's mass.
			thisMissile.GetComponent<Rigidbody>().AddForce(thisMissile.transform.forward * 20000);
			GameObject.Find("SoundManager").SendMessage("Machine_Gun_Firing");

	}
}
