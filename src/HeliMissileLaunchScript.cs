using UnityEngine;

/// <summary>
/// Launches a homing missile (HeliMissileBulletHandler) every fireInterval seconds while
/// isfireActive is set.
/// </summary>
public class HeliMissileLaunchScript : MonoBehaviour
{
	public bool isfireActive;
	public GameObject missilePrefab;
	public GameObject spawnPoint;
	public float fireInterval = 2f;

	float timer;

	void Update()
	{
		if (!isfireActive)
		{
			return;
		}

		timer += Time.deltaTime;
		if (timer >= fireInterval)
		{
			timer -= fireInterval;
			Instantiate(missilePrefab, spawnPoint.transform.position, spawnPoint.transform.rotation);
		}
	}
}
