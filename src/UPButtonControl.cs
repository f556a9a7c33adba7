/*
 * Raises Submarine by 0.1 units per frame for each touch whose camera ray hits a collider tagged
 * MoveUp, while its height is below 84. Start caches the Camera from cameraObject, which Update
 * needs for its raycasts.
 */
using UnityEngine;

public class UPButtonControl : MonoBehaviour {
	Vector3 oldPosition;
	public GameObject cameraObject;
	Camera _camera;
	public float radius = 3.0f;
	float fingerId = -1;
	float dist;
	Vector3 v3Offset;
	Plane plane;
	float distanceOffset;
	public GameObject Submarine;
	public bool joystickEnabled = true;
	Ray ray;
	RaycastHit hit;


	// Use this for initialization
	void Start () {
		oldPosition=transform.position;
		_camera = cameraObject.GetComponent<Camera> ();
	}


	// Update is called once per frame
	void Update () {
			if(Input.touchCount>0){
				Debug .Log("In touch count ");
				int count = Input.touchCount;
				// Each touch is checked separately, so two fingers on MoveUp raise it twice per
				// frame.
				for(int i = 0; i < count; ++i) {
					
					RaycastHit hit;
					Ray _ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
					if ((Physics.Raycast(_ray, out hit) && hit.collider.tag == "MoveUp")) {
						// The height is checked before the step, so 83.95 becomes 84.05.
						if(Submarine.transform.position.y < 84.0f)
						{
							Submarine.transform.position = new Vector3(Submarine.transform.position.x,Submarine.transform.position.y + 0.1f,Submarine.transform.position.z);
						}
						
					}
				}
			}
		
	}


}
