using UnityEngine;

/// <summary>
/// Spins the gun barrel about its local z while enabled; GunshipFire_heli enables it per shot.
/// </summary>
public class gunrotation : MonoBehaviour
{
	// Degrees per frame, so the speed depends on frame rate.
	public float speed = -15f;

	void Update()
	{
		transform.Rotate(0, 0, speed);
	}
}
