/*
 * Rotates and moves the object each frame from the CnControls joystick axes.
 */
using UnityEngine;

public class submarinemovementscript : MonoBehaviour {

private  CharacterController cController;
	
public float rotationSpeed = 10f;
public float movementSpeed = 10f;

public float xaxis;
public float yaxis;


void Start () 
{
	cController = transform.GetComponent<CharacterController>();
}
void Update () 
{
		// The Vector2 becomes a Vector3 with z set to 0.
		Vector3 move = new Vector2(CnControls.CnInputManager.GetAxis("Horizontal"),CnControls.CnInputManager.GetAxis("Vertical"));
		xaxis = move.x;
		yaxis = move.y;

		// Horizontal input turns the object only beyond 0.4, so 0.3 does nothing and 0.5 turns at
		// 5 degrees per second.
		if(xaxis > 0.4f || xaxis < -0.4f)
		{
			transform.Rotate (Vector3.up * xaxis * rotationSpeed * Time.deltaTime,Space.Self);

		}
    // Vertical input uses a smaller dead zone of 0.2.
    if(yaxis > 0.2f|| yaxis < -0.2f)
		{

		 	transform.Translate(Vector3.forward * yaxis * movementSpeed *Time.deltaTime, Space.Self);

		}



}

}
