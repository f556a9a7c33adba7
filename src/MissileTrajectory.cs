/*
 * Steers and propels a missile. Start aligns it with the camera named FrontViewCamera and
 * schedules its removal after 20 seconds. Update turns it toward Target while the target stays
 * inside a cone ahead of the nose. FixedUpdate sets its rigidbody velocity along the nose and adds
 * jitter. On hitting one of seven tags, it spawns an explosion, messages Broadcaster and
 * SoundManager, removes the struck object now or later, and destroys itself. The launcher assigns
 * Target.
 */
using UnityEngine;

public class MissileTrajectory : MonoBehaviour {

	public float Damping = 3f;      
	public float Speed = 80f;
	public float SpeedMax = 80f;
	public float SpeedMult = 1f;   
	public Vector3 Noise = new Vector3(20f,20f,20f);
	public GameObject explosion;
	public GameObject Target;
	GameObject FrontViewCam;
	Camera FrontCam;
	Vector3 p;
	public bool Seeker;
	bool locked;
	int timetorock;
	public float TargetLockDirection = 0.5f;
	public int DistanceLock = 70;
	public int DurationLock = 40;
	float timeCount;
	public float LifeTime = 5f;
	// Use this for initialization
	void  Start (){

		FrontViewCam  = GameObject.Find ("FrontViewCamera");
		FrontCam = FrontViewCam.GetComponent<Camera> ();
		
		Destroy(gameObject,20f);
	// Overrides the rotation given at Instantiate, so the missile sets off along the front
	// camera's view, not the launcher's.
	gameObject.transform.rotation   = FrontCam.transform.rotation;
	}
	
	
	// Update is called once per frame
	void  Update (){

		if (Target ) {

						Quaternion toRotation = Quaternion.LookRotation (Target.transform.position - transform.position);
	
						// The Slerp fraction is deltaTime × Damping. At 60 fps with Damping 3 that
						// is 0.05, so each frame closes 5% of the remaining angle.
						transform.rotation = Quaternion.Slerp (transform.rotation, toRotation, Time.deltaTime * Damping);
		
						Vector3 directionToTarget = (Target.transform.position - transform.position).normalized;
		
						float forwardDot = Vector3.Dot (directionToTarget, transform.forward);
		
						// Both vectors are unit length, so the dot is the cosine of the angle off
						// the nose. A value of 0.5 means 60 degrees. A target further off than
						// that is dropped here and is not reacquired by this class.
						if (forwardDot < TargetLockDirection)
								Target = null;
				}
	}
	
	void  FixedUpdate (){
		
		print ("");
		// Velocity is Speed units per second along the nose. The random noise of up to ±20 per
		// axis is added after it.
		GetComponent<Rigidbody>().velocity = new Vector3(transform.forward.x * Speed, transform.forward.y * Speed, transform.forward.z * Speed);
		// Velocity is overwritten every physics step, so momentum from collisions or from the
		// previous step's jitter does not carry over.
		GetComponent<Rigidbody>().velocity += new Vector3(Random.Range(-Noise.x, Noise.x), Random.Range(-Noise.y, Noise.y), Random.Range(-Noise.z, Noise.z));
		// With the defaults, Speed equals SpeedMax and never grows. From 70 with SpeedMult 1, it
		// takes ten seconds to reach 80. It can overshoot SpeedMax by at most one step's
		// increment.
		if (Speed < SpeedMax) Speed += SpeedMult * Time.fixedDeltaTime;
	}
	
	/// <summary>
	/// A collision with any tag not tested below leaves the missile flying until its 20-second
	/// removal.
	/// </summary>
	void OnCollisionEnter(Collision collision) 
	{
		Debug.Log("colliding with "+collision.collider.name);
		// Every explosion is placed 5 units out from the first contact point along its normal.
		// Each explosion clone is removed after 2 seconds.
		ContactPoint contact = collision.contacts[0];
		if(collision.collider.tag=="Yacht")			
		{
			
			GameObject clone = Instantiate (explosion, contact.point + contact.normal*5, Quaternion.identity) as GameObject;
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			// Yacht, RescueBoat, FishingBoat and Heli destroy the whole object carrying Way_Points
			// above the struck collider. WoodenBoat destroys only the collided object.
			Destroy(collision.gameObject.GetComponentInParent<Way_Points>().gameObject);
			Destroy(clone, 2f);
			Destroy(this.gameObject);
		}


		if(collision.collider.tag=="WoodenBoat")			
		{
			
			GameObject clone = Instantiate (explosion, contact.point + contact.normal*5, Quaternion.identity) as GameObject;
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy(collision.gameObject);
			Destroy(clone, 2f);
			Destroy(this.gameObject);
		}

			
		
		if(collision.collider.tag=="RescueBoat")			
		{
			
			GameObject clone = Instantiate (explosion, contact.point + contact.normal*5, Quaternion.identity) as GameObject;
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy(collision.gameObject.GetComponentInParent<Way_Points>().gameObject);
			Destroy(clone, 2f);
			Destroy(this.gameObject);
		}
		
		
			
		if(collision.collider.tag=="NavyShip")
		{
			
			// NavyShip and Submarine switch on child effects named ExplosionMobile and Fire1. They
			// then disable the hull's collider, so later missiles pass through while the hull
			// remains for 5 seconds.
			collision.collider.transform.FindChild("ExplosionMobile").gameObject.SetActive(true);
			
			collision.collider.transform.FindChild("Fire1").gameObject.SetActive(true);
			
			GameObject clone = Instantiate (explosion, contact.point + contact.normal*5, Quaternion.identity) as GameObject;
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			
			collision.collider.gameObject.GetComponent<BoxCollider>().enabled= false;
			Destroy(collision.collider.gameObject ,5);
			Destroy(clone, 2f);
			Destroy(this.gameObject);
		}	
		
		
		
		if(collision.collider.tag=="Submarine")			
		{
			
			collision.collider.transform.FindChild("ExplosionMobile").gameObject.SetActive(true);
			
			collision.collider.transform.FindChild("Fire1").gameObject.SetActive(true);
			
			GameObject clone = Instantiate (explosion, contact.point + contact.normal*5, Quaternion.identity) as GameObject;
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			
			collision.collider.gameObject.GetComponent<CapsuleCollider>().enabled= false;
			Destroy(collision.collider.gameObject ,5);
			Destroy(clone, 2f);
			Destroy(this.gameObject);
		}
		
		
		if(collision.collider.tag=="FishingBoat")			
		{
			
			GameObject clone = Instantiate (explosion, contact.point + contact.normal*5, Quaternion.identity) as GameObject;
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy(collision.gameObject.GetComponentInParent<Way_Points>().gameObject);
			Destroy(clone, 2f);
			Destroy(this.gameObject);
		}
		
		
		if(collision.collider.tag=="Heli")			
		{
			
			GameObject clone = Instantiate (explosion, contact.point + contact.normal*5, Quaternion.identity) as GameObject;
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			Destroy(collision.gameObject.GetComponentInParent<Way_Points>().gameObject);
			Destroy(clone, 2f);
			Destroy(this.gameObject);
		}
		
		
		
		// Building follows the same pattern, but the struck object is kept for 7 seconds.
		if(collision.collider.tag=="Building")
		{
			
			collision.collider.gameObject.transform.FindChild("ExplosionMobile").gameObject.SetActive(true);
			
			GameObject clone = Instantiate (explosion, contact.point + contact.normal*5, Quaternion.identity) as GameObject;
			GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
			GameObject.Find("SoundManager").SendMessage("Play_Blast_Sound");
			
			
			collision.collider.gameObject.GetComponent<BoxCollider>().enabled= false;
			
			collision.collider.gameObject.transform.FindChild("Fire1").gameObject.SetActive(true);
			
			
			Destroy(clone, 2f);
			Destroy(collision.collider.gameObject ,7);
			Destroy(this.gameObject);
		}	
		
	}
}
