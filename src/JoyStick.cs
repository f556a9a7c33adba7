/*
 * Makes this object a draggable on-screen stick that stays within radius of its starting position
 * and springs back on release. Update sends touch input on Android and iOS, or mouse input
 * elsewhere, to the down, drag and up handlers. The down handler sets a drag plane and a grab
 * offset, and the drag handler uses both. Other scripts read the deflection through GetPosition.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour {

	public float radius = 3;

	Vector3 oldPosition;
	float fingerId = -1;

	public GameObject cameraObject;
	Camera _camera;

	float dist;
	Vector3 v3Offset;
	Plane plane;
	float distanceOffset;
	public bool isVertical = false;
	public bool isHorizontal = false;

	public bool joystickEnabled = true;
	public int btnIndex;

	private Ray ray;
	private RaycastHit hit;
	void Start()
	{
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent <Camera>();
	}

	void Update () 
	{
		if(joystickEnabled)
		{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Debug.Log("Player is in device");
			for(int i = 0; i < Input.touchCount; i++ )
			{
				ray = _camera.ScreenPointToRay(Input.GetTouch(i).position);
				if(Input.GetTouch(i).phase == TouchPhase.Began)
				{
					if(Physics.Raycast(ray, out hit))
					{
						if(hit.collider != null)
						{
							// Only a touch that begins on this object's own collider claims the
							// stick. Later touch phases are matched by fingerId, which stays -1
							// while no finger holds the stick.
							if(hit.collider.transform == this.transform)
							{
								fingerId = Input.GetTouch(i).fingerId;
								Debug.Log("Collider hit on Touch Begin:" + hit.collider.transform.name + "--fingeid:" + fingerId);
								OnMouseDownEvent(Input.GetTouch (i).position);
							}
						}
					}
				}
				if(Input.GetTouch(i).phase == TouchPhase.Moved)
				{
					if(Input.GetTouch(i).fingerId == fingerId)
					{
						OnMouseDragEvent(Input.GetTouch (i).position); 
					}
				}
				if(Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
				{
					if(Input.GetTouch(i).fingerId == fingerId)
					{
						OnMouseUpEvent(Input.GetTouch (i).position);
						fingerId = -1; 
					}
				}
			}
		}
		else
		{
			ray = _camera.ScreenPointToRay(Input.mousePosition);
			// Mouse input needs no hit on the stick. On the press frame GetMouseButton is also
			// true, so the down and drag handlers both run.
			if(Input.GetMouseButtonDown(0))
			{
				OnMouseDownEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
			}
				
			if(Input.GetMouseButton(0))
			{
				OnMouseDragEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
			}
				
			if(Input.GetMouseButtonUp(0))
			{
				OnMouseUpEvent(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
			}
		}
		}
	}
	
	public Vector3 GetPosition()
	{
		// Full deflection maps to a length of 1.5: with radius 3, a displacement of (3, 0, 0)
		// gives (1.5, 0, 0).
		return (transform.position - oldPosition) / radius * 1.5f ;
	}
	
	void OnMouseDownEvent (Vector2 touch) 
	{
		// The drag plane faces the camera and passes through the stick. The stored offset keeps
		// the stick from jumping to the pointer's hit point.
		plane.SetNormalAndPosition (_camera.transform.forward, transform.position);
		
		Ray Ray = _camera.ScreenPointToRay(touch);
		
		float dist;
		plane.Raycast (Ray, out dist);
		
		
		v3Offset = transform.position - Ray.GetPoint(dist);
	}
	
	void OnMouseDragEvent (Vector2 touch) 
	{
		Ray Ray = _camera.ScreenPointToRay(touch);
		float dist;
		plane.Raycast (Ray, out dist);
		
		Vector3 v3Pos = Ray.GetPoint (dist);
		
		Vector3 newPos = v3Pos  + v3Offset;
		
		
		Vector3 deltaPos = (newPos - oldPosition);
		
		// Clamping the displacement from the rest position keeps the stick inside a sphere of
		// radius around it.
		transform.position = oldPosition + Vector3.ClampMagnitude (deltaPos, radius);

				if(isVertical && !isHorizontal)
				{
					transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
				}
				else if(isHorizontal && !isVertical)
				{
					transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
				}
				else
				{
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
				}
	}
	
	void OnMouseUpEvent (Vector2 touch) 
	{
		transform.position = this.oldPosition;
	}
	
}
