using UnityEngine;

/// <summary>
/// Static relay for gameplay events; listeners subscribe to the static events and any instance can
/// raise them.
/// </summary>
public class EventBroadcaster : MonoBehaviour {

    public delegate void EventAction();

    public static event EventAction ObjectDestroyedEventMsg;
    public static event EventAction DroneHealthEventMsg;
    public static event EventAction HeliBulletEventMsg;
    public static event EventAction MineHitCollisionEventMsg;


	void Start () {
		
	}
	
	void Update () {
	
	}

    /// <summary>
    /// Raising an event with no subscribers throws NullReferenceException, so a listener must be
    /// registered before any of these methods are called.
    /// </summary>
    public void ObjectDestroyed()
    {
        ObjectDestroyedEventMsg(); // Send the ObjectDestroyedEventMsg
    }
    public void DroneHealth()
    {
        DroneHealthEventMsg(); // Send the DroneHealthEventMsg
    }


    public void HeliBulletCollision()
    {
        HeliBulletEventMsg();
    }

    public void MineHitCollision()
    {
        MineHitCollisionEventMsg();
    }
}
