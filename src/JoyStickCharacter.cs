/*
 * Drives a CharacterController from a JoyStick. The stick's larger axis sets the speed, its x
 * turns the body, and pulling it back turns the character around. Update moves the body with
 * SimpleMove and a separate Move and tracks the turn with is180 and isFirstTime180.
 * CheckRaycasting is a separate query for obstacles ahead.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class JoyStickCharacter : MonoBehaviour 
{

	public GameObject moveJoystickObject;
	JoyStick moveJoystick;

	public GameObject CharacterToMove;

	public float speed = 5.0f;
	public float jumpSpeed = 1;
	private bool canJump = true;
	private float finalSpeed;
	CharacterController character;
    private Vector3 moveDirection = Vector3.zero;

	Vector3 velocity;

	public float radius = 5;
	
	int hitCount = 0;

	private DialogButton jumpButton;
	public GameObject camera;
	public AudioClip clickSound;
	float distance = 0;
	private int enemyLayer;
	private GameObject[] List_of_Animals;
	private AudioSource mainAudioSource;
	private GameObject Controllers;

	bool is180;
	bool isFirstTime180;
	// Use this for initialization
	void Start () 
	{
		moveJoystick = moveJoystickObject.GetComponent<JoyStick>();
		character = GetComponent<CharacterController>();
	}

	private RaycastHit hit;
	// Update is called once per frame
	void Update () 
	{
		Vector2 v2joystickPosition = new Vector2 (Mathf.Abs (moveJoystick.GetPosition().x), Mathf.Abs (moveJoystick.GetPosition().y));

		// Speed scales with the larger axis: a speed of 5 and a stick reading of (0.3, -1.2) give
		// 6.
		finalSpeed =  speed * (v2joystickPosition.x > v2joystickPosition.y ? v2joystickPosition.x : v2joystickPosition.y);
		{
			
			Vector3 direction = transform.TransformDirection(Vector3.forward);
			// On the first frame the stick is pulled back, the body moves backward and is then
			// turned 180 degrees below. From the next frame isFirstTime180 is true, so the turned
			// body moves along its new forward.
			if(moveJoystick.GetPosition().y < 0 )
			{
				// SimpleMove is called once per frame on each branch.
					if(isFirstTime180)
					{
						character.SimpleMove(direction*finalSpeed);
					}
					else
					{
						character.SimpleMove(direction*-finalSpeed);
					}
				if(!isFirstTime180)
				{
					is180 = true;
				}
			}
			else
			{
					Debug.Log("inner"+direction);
					// After a turn, the first frame with y at or above 0 still moves against the
					// turned body's forward, resets the children's local rotations and clears
					// isFirstTime180.
					if(isFirstTime180)
					{
						character.SimpleMove(direction*-finalSpeed);
					}
					else
					{
						character.SimpleMove(direction*finalSpeed);
					}
				is180 = false;
				if(isFirstTime180)
				{
					for(int i = 0; i < transform.childCount; i++)
					{
						transform.GetChild(i).localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
					}
				}
				isFirstTime180 = false;
			}
			Debug.Log("is180 = "+is180);
			if(is180)
			{
				if(!isFirstTime180)
				{
					for(int i = 0; i < transform.childCount; i++)
					{
						Debug.Log(transform.GetChild(i).name);
						transform.GetChild(i).rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
					}
				
					// Adds 180 degrees to the body once on turning around; the usual x
					// steering follows below.
					transform.Rotate(0.0f, 180.0f, 0.0f);
					isFirstTime180 = true;
				}
				// The stick's x is applied as degrees of yaw each frame, so turning speed depends
				// on frame rate.
				transform.Rotate(0.0f, moveJoystick.GetPosition().x, 0.0f);
			}
			else
			{
				
				transform.Rotate(0.0f, moveJoystick.GetPosition().x, 0.0f);
			}
		}
        // moveDirection.y grows more negative by 13 units per second of play, and Move applies it
        // as a downward displacement.
        moveDirection.y -= 13 * Time.deltaTime;
        character.Move(moveDirection * Time.deltaTime);
				
		if(Mathf.Abs(moveJoystick.GetPosition().y) > 0)
		{
			if(Mathf.Abs(moveJoystick.GetPosition().y) < 0.4f)
			{
			}
			else
			{
			}
				
		}
		if(Mathf.Abs(moveJoystick.GetPosition().y) >= 0.4f)
		{
		}
		else if(moveJoystick.GetPosition().y == 0)
		{
		}
	}


	public bool CheckRaycasting()
	{
		// The ray starts 5 units along world -x and 2 units up from the body and reaches 6 units
		// along its forward. It returns true only for the Hurdle or trafficCars tags.
		Vector3 fwd = new Vector3(transform.position.x - 5, transform.position.y + 2f, transform.position.z);
		Debug.DrawRay(fwd, transform.forward*6, Color.red);
		if (Physics.Raycast(fwd, transform.TransformDirection(Vector3.forward), out hit, 6.0f))
		{
			Debug.Log("Character hit object:" + hit.transform.name);
			if(hit.transform.tag == "Hurdle" || hit.transform.tag == "trafficCars")
			{
				return true;
			}
		}
		return false;
	}
}
