using UnityEngine;

public class MoveFishes : MonoBehaviour {
	
	public GameObject Skuba;

	void FixedUpdate () {

		// The fish keeps its own height and follows Skuba on x and z.
		gameObject.transform.localPosition=new Vector3(Skuba.transform.localPosition.x,gameObject.transform.localPosition.y,Skuba.transform.localPosition.z);
	
	}
}
