/*
 * Runs in LateUpdate so it reads Skuba's transform after that frame's movement. An object named
 * arrow copies Skuba's yaw onto its own z rotation. Any other object moves its root to Skuba's x
 * and z position and yaw, and keeps the root's own height.
 */
using UnityEngine;

public class SkubaMAp_Rotation : MonoBehaviour {
	public GameObject Skuba;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void LateUpdate () {

		if(this.gameObject.name.Equals("arrow")){

		this.gameObject.transform.localEulerAngles = new Vector3(this.gameObject.transform.localEulerAngles.x,this.gameObject.transform.localEulerAngles.y,Skuba.transform.localEulerAngles.y);
		}
		else{

			this.gameObject.transform.root.transform.localEulerAngles = new Vector3(this.gameObject.transform.root.transform.localEulerAngles.x,Skuba.transform.localEulerAngles.y,this.gameObject.transform.root.transform.localEulerAngles.z);
			
			this.gameObject.transform.root.transform.localPosition = new Vector3(Skuba.transform.localPosition.x,this.gameObject.transform.root.transform.localPosition.y,Skuba.transform.localPosition.z);
		}
	}
}
