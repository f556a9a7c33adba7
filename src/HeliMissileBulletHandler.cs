/*
 * Steers a missile toward the object named playerplaneSubmarine and lowers the player's health
 * when it strikes an object tagged PlayerSubmarine. Update turns the missile to face the target
 * each frame. FixedUpdate drives the Rigidbody along that facing with random jitter, and
 * OnCollisionEnter handles the hit.
 */
using UnityEngine;

public class HeliMissileBulletHandler : MonoBehaviour 
{



	private GameObject Submarine;
	public GameObject explosion;
	public bool Seeker;
	private bool locked;
	private int timetorock;
	private float timeCount;
	public float Damping = 3.0f;
	public float Speed = 80.0f;
	public float SpeedMax = 80.0f;
	public float SpeedMult = 1.0f;
	public Vector3 Noise = new Vector3(20.0f, 20.0f, 20.0f);
	public float TargetLockDirection = 0.5f;
	public int DistanceLock = 70;
	public int DurationLock = 40;
	public float LifeTime = 5.0f;

	// Use this for initialization
	void Start () {
	
		 Submarine = GameObject.Find("playerplaneSubmarine");

	}
	
	// Update is called once per frame
	void Update () {
		
		if(Submarine)
		{
			gameObject.transform.LookAt(Submarine.transform.position);
		}
	}
	
	void FixedUpdate()
	{
		Debug.Log("");
		// Velocity is reset each physics step to Speed units/s along the facing.
		GetComponent<Rigidbody>().velocity = new Vector3(transform.forward.x * Speed, 
		                                                 transform.forward.y * Speed, 
		                                                 transform.forward.z * Speed);
		
		// Each axis gets its own offset in the range -Noise to Noise. With the default of 20,
		// velocity can stray up to 20 units/s per axis from the 80 along the facing.
		GetComponent<Rigidbody>().velocity += new Vector3(UnityEngine.Random.Range(-Noise.x, Noise.x), 
		                                                  UnityEngine.Random.Range(-Noise.y, Noise.y), 
		                                                  UnityEngine.Random.Range(-Noise.z, Noise.z));
		
		// With the defaults, Speed already equals SpeedMax and this branch is skipped. A lower
		// starting Speed climbs by SpeedMult per second until it reaches SpeedMax.
		if (this.Speed < this.SpeedMax)
		{
			this.Speed += SpeedMult*Time.fixedDeltaTime;
		}
	}
	
	void OnCollisionEnter (Collision collision) 
	{
		Debug.Log("colliding with " + collision.collider.name);
		
		ContactPoint contact = collision.contacts[0];   
		if (collision.collider.tag == "PlayerSubmarine") 
		{
			Destroy (gameObject);

			// The explosion spawns 5 units out from the surface along the contact normal and is
			// removed after 2 seconds.
			Destroy(Instantiate(explosion, 
			                    contact.point + contact.normal * 5f, 
			            Quaternion.identity), 2f);
			
			Constants.playerHealth -= Constants.TurretMissileHitPlayerHealthFactor;
			// Health is lowered before the Broadcaster object is messaged, so a receiver of
			// HeliBulletCollision sees the new value.
			GameObject.Find("Broadcaster").SendMessage("HeliBulletCollision");
		}
	}


}
