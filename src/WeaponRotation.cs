using UnityEngine;

public class WeaponRotation : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns 1 degree per frame around world Y, so the speed follows the frame rate. At 60 fps
		// that is 60 degrees a second.
		transform.Rotate (0,1,0,Space.World);
	}
}
