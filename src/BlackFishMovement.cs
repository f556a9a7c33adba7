/*
 * Drives a fish that wanders by chaining iTween moves toward random targets. It removes itself
 * once it is far from the "PlayerPlane" object and has existed long enough.
 */
using System;
using UnityEngine;

public class BlackFishMovement : MonoBehaviour {
	
	 
	private float moveSpeed = 10.0f;
	
	
	private float timing;
	
	
	private Vector3 target;
	private bool DefinePosition;
	private bool ObjectDestroyMsgSent;
	
	private GameObject PLayer;
	// Use this for initialization
	void Start () 
	{
		
		DefinePosition = false;
		ObjectDestroyMsgSent = false;
		timing = 0.0f;
		PLayer = GameObject.Find ("PlayerPlane");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void FixedUpdate()
	{
		// Counts this fish's lifetime. Because it runs in FixedUpdate, each step adds the fixed
		// timestep.
		timing += Time.deltaTime;
		if (!DefinePosition)
		{
			DefinePosition = true;
			
			// The integer Range excludes its maximum, so x falls in -100..99, y is 0 and z falls
			// in 0..358.
			target = new Vector3(UnityEngine.Random.Range(-100,100),0,UnityEngine.Random.Range(0,359));
			transform.LookAt (target);
			
			
			iTween.MoveTo(this.gameObject, iTween.Hash("position",target,  "easetype", iTween.EaseType.easeInOutSine,"time",30f,"oncomplete","ChangeDirection"));
			
		}
		
		float distance = Vector3.Distance(PLayer.transform.position,gameObject.transform.position);
		
		// Both conditions must hold, for example 120 units away at 16 seconds. The flag stops the
		// destroy call from repeating in later steps.
		if(distance>100 && !ObjectDestroyMsgSent && timing>15)
		{
			ObjectDestroyMsgSent = true;
			DestroyObject();
		}
		
	}
	
	private void ChangeDirection()
	{
		
		target = new Vector3(UnityEngine.Random.Range(-359,359),UnityEngine.Random.Range(-359,359),0);
		
		transform.LookAt(target);
		
		
		
		iTween.MoveTo(this.gameObject, iTween.Hash("position",target, "easetype", iTween.EaseType.easeInOutSine,"time",15f));
	
		
		// Clearing the flag lets the next FixedUpdate pick a new random target and start another
		// 30-second move.
		DefinePosition = false;
	
	}
	private void DestroyObject()
	{
		Destroy(gameObject);
	}
}
