using UnityEngine;

public class FireButtonRotationScript2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Counter-clockwise twin of the other spinner, also per frame rather than per second.
		transform.Rotate(0,0,1.5f);
	}
}
