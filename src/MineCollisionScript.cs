/*
 * Removes a mine once it is more than 10 seconds old and over 1000 units from the object named
 * PlayerPlane, and reports any collision with that object by sending MineHitCollision to the
 * object named Broadcaster.
 */
using UnityEngine;

public class MineCollisionScript : MonoBehaviour {

	private GameObject PLayer;
	
	/// <summary>
	/// Set before Destroy is called so removal is requested at most once, because Destroy takes
	/// effect only at the end of the frame.
	/// </summary>
	private bool ObjectDestroyMsgSent= false;
	private float timing = 0;
	
	// Use this for initialization
	
	void Start () {
		
		ObjectDestroyMsgSent= false;
		PLayer = GameObject.Find ("PlayerPlane");
		
	}
	
	
	// Update is called once per frame
	
	void Update () {
		timing+=Time.deltaTime;
		
		float disToPlayer = Vector3.Distance (PLayer.transform.position, gameObject.transform.position);
		
		if (disToPlayer > 1000f && ObjectDestroyMsgSent==false && timing >10.0f)
		{
			
			ObjectDestroyMsgSent=true;
			
			DestroyObject();
			
		}
		
	}
	
	void DestroyObject()
	{
		
		Object.Destroy(gameObject);
		
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject == PLayer)
		{
			GameObject.Find("Broadcaster").SendMessage("MineHitCollision");
		}
	}
}
