using UnityEngine;

public class MoveFishes : MonoBehaviour {
	
	public GameObject Skuba;

	void FixedUpdate () {

		// The y position comes from the local scale's y, not from Skuba.
		gameObject.transform.localPosition=new Vector3(Skuba.transform.localPosition.x,gameObject.transform.localScale.y,Skuba.transform.localPosition.z);
	
	}
}
