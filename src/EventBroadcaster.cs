/*
 * Relays four game notifications through static events. Any component can subscribe at class
 * level, and any instance's method raises the matching event to every subscriber.
 */
using UnityEngine;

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

    public void ObjectDestroyed()
    {
        // The null check skips raising when nothing is subscribed, which would otherwise throw.
        if (ObjectDestroyedEventMsg != null) ObjectDestroyedEventMsg(); // Send the ObjectDestroyedEventMsg
    }
    public void DroneHealth()
    {
        if (DroneHealthEventMsg != null) DroneHealthEventMsg(); // Send the DroneHealthEventMsg
    }


    public void HeliBulletCollision()
    {
        if (HeliBulletEventMsg != null) HeliBulletEventMsg();
    }

    public void MineHitCollision()
    {
        if (MineHitCollisionEventMsg != null) MineHitCollisionEventMsg();
    }
}
