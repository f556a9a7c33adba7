/*
 * Turns a two-finger pinch into camera zoom by moving Camera.main's field of view one degree per
 * frame. The fingers' current separation is compared with their separation one frame earlier. Zoom
 * happens only when both fingers move faster than minPinchSpeed pixels per second.
 */
using UnityEngine;

public class PinchZoomScript : MonoBehaviour {

	private Vector3 curDist;
	private Vector3 prevDist;
	private float touchDelta;
	private float speedTouch0;
	private float speedTouch1;

	private float varianceInDistances;
	private float minPinchSpeed;
	private float speed;
	// Use this for initialization
	void Start () {
		varianceInDistances = 1f;	
		minPinchSpeed =1.5f;
		speed =1;
	}
	
	// Update is called once per frame
	void Update () {
		

		if(Input.touchCount == 2)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				if(Input.GetTouch(1).phase == TouchPhase.Moved)
				{
					//positions
					curDist = Input.GetTouch(0).position - Input.GetTouch(1).position;
					// Subtracting each touch's deltaPosition rebuilds where the fingers were last
					// frame.
					prevDist = (Input.GetTouch(0).position-Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition);

					//magnitude
					touchDelta = curDist.magnitude - prevDist.magnitude;

					speedTouch0 = Input.GetTouch(0).deltaPosition.magnitude / Input.GetTouch(0).deltaTime;
					speedTouch1 = Input.GetTouch(1).deltaPosition.magnitude / Input.GetTouch(1).deltaTime;

					// With a variance of 1, this holds when touchDelta is 0 or below, meaning the
					// fingers closed or kept their distance; for example, -3 + 1 = -2 <= 1. The
					// view then widens, but only while it is under 70 degrees.
					if(Camera.main.fieldOfView < 70f && (touchDelta + varianceInDistances) <= 1f && speedTouch0 >minPinchSpeed && speedTouch1>minPinchSpeed)
					{
						Camera.main.fieldOfView = Mathf.Clamp(Camera.main.fieldOfView+1f*speed,15f,90f);
						Debug.Log(Camera.main.fieldOfView);
					}

					// Spreading fingers narrow the view only while it is above 45 degrees, so
					// zooming in stops near 45.
					if(Camera.main.fieldOfView > 45f && (touchDelta + varianceInDistances) > 1f && speedTouch0>minPinchSpeed && speedTouch1>minPinchSpeed)
					{
						Debug.Log(Camera.main.fieldOfView);
						Camera.main.fieldOfView =Mathf.Clamp(Camera.main.fieldOfView-1f*speed,15f,90f);
					}
				}
			}
		}
	}
}
