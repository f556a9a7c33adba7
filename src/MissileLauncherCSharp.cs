using UnityEngine;

/// <summary>
/// Launches missiles when a touch lands on the fire button. A missile homes only if the
/// screen-centre ray finds an EnemyFighter.
/// </summary>
public class MissileLauncherCSharp : MonoBehaviour {
	public GameObject missile;
	public Camera HUDCamera;
	public GameObject prefab_timer;   /// THIS IS THE TIMER THAT LIMITS THE FIRE RATE
	Timer SniperFireTimer;
    
	public GameObject player; // reference to find the player plane
	int enemyLayer;
	GameObject Target;
	GameObject thisMissile;
	public Camera PlayerCamera;
	public GameObject SpawnPosition;
	// Use this for initialization
	void Start () {
		// The 2-second timer comes from prefab_timer. Fire launches only when Toggle returns true.
		SniperFireTimer = CreateTimer(2f);
		SniperFireTimer.StartTimer();
	}
	
	// Update is called once per frame
	void Update () {
		// This is integer division before the float conversion, e.g. a width of 1281 gives 640.
		float screenCenterX = Screen.width/2;
		float screenCenterY = Screen.height/2;
		// if I want to have a ray in between for tracking enemy fighters
		Ray PlayerCameraPoint = PlayerCamera.ScreenPointToRay(new Vector3(screenCenterX,screenCenterY,0));
		
		
			if (Input.touchCount > 0)
			{
			Debug.Log("In touch count ");
				int iNumTouches = Input.touchCount;
				// Every touch on a FireButton collider calls Fire, so several fingers try several
				// times in one frame. The timer still limits launches.
				for (int idx = 0; idx < iNumTouches; idx++)
				{
					RaycastHit hit;
					Ray ray = HUDCamera.ScreenPointToRay(Input.GetTouch(idx).position);
					if(Physics.Raycast(ray, out hit))
					{
										 
						
				
						   if(hit.collider.tag == "FireButton")
						    {
							Fire();
						    }
					}	
				}
			}
			
		
		
	}
	
	/////////////////////////////////////////////////////////////////////////////////////////////////////////
	
	Timer CreateTimer(float delay_)
	{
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
	
	
	
	public void FireOneShot()
	{

		float x = Screen.width/2;
		float y = Screen.height/2;
		// if I want to have a ray in between for tracking enemy fighters
		Ray PlayerCameraPoint = PlayerCamera.ScreenPointToRay(new Vector3(x,y,0));
		RaycastHit hit;
		Vector3 spawnPosition = SpawnPosition.transform.position;
		thisMissile = (GameObject)Instantiate (missile, spawnPosition, transform.rotation);
		// Stops the new missile from colliding with the launcher. Both the missile and this object
		// need a Collider.
		Physics.IgnoreCollision(thisMissile.GetComponent<Collider>(), GetComponent<Collider>());
		// If the ray misses or hits another tag, Target stays unset and the missile flies
		// unguided.
		if (Physics.Raycast (PlayerCameraPoint, out hit)){			
			
			if (hit.collider.tag == "EnemyFighter"){
				// The missile prefab must carry MissileTrajectory.
				thisMissile.GetComponent<MissileTrajectory>().Target = hit.collider.gameObject;
			}
		}	
	
	}
}
