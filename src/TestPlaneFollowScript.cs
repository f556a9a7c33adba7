/*
 * Makes this object chase and fire at Plane while their distance is strictly between 100 and 200
 * units, disabling its Way_Points component. Outside that band it re-enables Way_Points and stops
 * firing. The band is checked again every frame.
 */
using UnityEngine;

public class TestPlaneFollowScript : MonoBehaviour {

	public GameObject Plane;
	float time;
	int i;
	Vector3 targetDir;
	// Use this for initialization
	void Start () {
		time = 10f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		float disBetweenObj = Vector3.Distance(Plane.transform.position,gameObject.transform.position);
		if(disBetweenObj < 200.0f && disBetweenObj > 100.0f)
		{
			gameObject.GetComponent<Way_Points>().enabled =false;
			if(disBetweenObj > 30.0f)
			{
				gameObject.GetComponent<EnmeyFiringScript>().StartFiring = true;
			}else
			{
				gameObject.GetComponent<EnmeyFiringScript>().StartFiring = false;
			}

			targetDir = Plane.transform.position - transform.position;
			// Used both as the turn limit in radians and as the move distance, so 5 per second; at
			// 60 fps that is about 0.083 per frame.
			float step = 5.0f * Time.deltaTime;
			Vector3 newDir =  Vector3.RotateTowards(transform.forward,targetDir , step,0.0f);

			Debug.DrawRay(transform.position,newDir,Color.red);
			transform.rotation = Quaternion.LookRotation(newDir);
			
			// The target is offset by a random integer from -100 to 99 on each axis, chosen anew
			// every frame, so the path wanders around Plane.
			transform.position= Vector3.MoveTowards(transform.position,new Vector3(Plane.transform.position.x + Random.Range(-100,100),Plane.transform.position.y + Random.Range(-100,100),Plane.transform.position.z+Random.Range(-100,100)),step);
		}else
		{
			gameObject.GetComponent<Way_Points>().enabled =true;
			gameObject.GetComponent<EnmeyFiringScript>().StartFiring = false;
		}
	}
}
