using UnityEngine;

public class FireButtonRotationScript1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spins clockwise 1.5 degrees per frame, so the speed depends on frame rate.
		transform.Rotate(0,0,-1.5f);

	}
}
