/*
 * After each frame's movement, sets this root's local x and z to FollowingObject's while keeping
 * the root's height.
 */
using UnityEngine;

public class MApMover : MonoBehaviour {

	public GameObject FollowingObject;

	void Start () {
	
	}


	void LateUpdate () {
		gameObject.transform.root.transform.localPosition=new Vector3(FollowingObject.transform.localPosition.x,transform.root.transform.localPosition.y,FollowingObject.transform.localPosition.z);

	}
}
