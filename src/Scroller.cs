/*
 * Lets the player drag this object sideways with the mouse, keeping y and z fixed and x between
 * 25.5 and 29.4.
 */
using UnityEngine;

public class Scroller : MonoBehaviour {
	private Vector3 startingPoint;
	private Vector3 screenPoint;
	private Vector3 offset;
	public Camera cam;
	private Vector3 scanPos, diff;
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnMouseDown() {
		scanPos = transform.position;
		screenPoint =cam.WorldToScreenPoint(scanPos);
		// Stores the gap between the object and the pointer's world point at the object's screen
		// depth, so the object does not jump to the cursor.
		offset =  scanPos  - cam.ScreenToWorldPoint( new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z) );	
		}
	
	void OnMouseDrag() {
		Vector3 curScreenPoint =  new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = cam.ScreenToWorldPoint( curScreenPoint ) + offset;
		transform.position = new Vector3 (Mathf.Clamp (curPosition.x, 25.5f, 29.4f), transform.position.y, transform.position.z);

		// The offset is taken again on every drag frame, so a clamped position becomes the new
		// starting point.
		OnMouseDown ();
	}
}
