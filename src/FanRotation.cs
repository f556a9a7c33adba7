using UnityEngine;

public class FanRotation : MonoBehaviour {
	public float RotationSpeed ;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Degrees per frame, not per second: speed 2 at 60 fps gives 120 degrees a second. A time
		// scale of 0 stops the fan.
		transform.Rotate(new Vector3(0f,0f,Time.timeScale * RotationSpeed));
	}
}
