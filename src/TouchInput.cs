/*
 * Rotates the cam object from single-finger drags, but only when this component is on an object
 * named TouchPanel.
 */
using UnityEngine;


public class TouchInput : MonoBehaviour {

	
	public GameObject cam;
	float rotationY;
	float rotationX;
	public float XrotationSpeed = 0.6f;
	public float YrotationSpeed = 0.6f;
	
	void Update () {
		if(transform.name == "TouchPanel")
		{
			if(Input.touchCount == 1)
			{
				Touch oneFingerTouch = Input.GetTouch (0);
			
				if(oneFingerTouch.phase == TouchPhase.Moved)
				{
					rotationX += oneFingerTouch.deltaPosition.x * XrotationSpeed;
					rotationY += oneFingerTouch.deltaPosition.y * YrotationSpeed;
					// Pitch is clamped to −15..10 and negated when applied, so an upward drag
					// tilts the camera up; yaw has no limit.
					rotationY =  Mathf.Clamp (rotationY, -15.0f, 10.0f);
					
					cam.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
					
					Debug.Log("rotationX----"+rotationX);
					Debug.Log("rotationY----"+rotationY);
				}
			
			}
		}
		
	}
}
