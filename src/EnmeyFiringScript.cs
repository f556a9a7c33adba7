using UnityEngine;

/// <summary>
/// Enemy gun: while StartFiring is set, shoots a bullet from spooner every fireInterval seconds.
/// </summary>
public class EnmeyFiringScript : MonoBehaviour
{
	public bool StartFiring;
	public GameObject BulletePrefab;
	public GameObject spooner;
	public float Speed = 500f;
	public float fireInterval = 0.5f;

	float timer;

	void Update()
	{
		if (!StartFiring)
		{
			return;
		}

		timer += Time.deltaTime;
		if (timer >= fireInterval)
		{
			timer -= fireInterval;
			Fire();
		}
	}

	void Fire()
	{
		GameObject bullete = Instantiate(BulletePrefab, spooner.transform.position, Quaternion.identity) as GameObject;
		bullete.GetComponent<Rigidbody>().AddForce(spooner.transform.forward * Speed);
		// Bullets are destroyed after 5 seconds whether or not they hit.
		Destroy(bullete, 5f);
	}
}
