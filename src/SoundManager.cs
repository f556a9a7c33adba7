using UnityEngine;

/// <summary>
/// Scene object named "SoundManager"; the messages below play one-shot clips on its AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public AudioClip BlastSound;
	public AudioClip MissileLaunchSound;
	public AudioClip MachineGunSound;

	public void Play_Blast_Sound()
	{
		GetComponent<AudioSource>().PlayOneShot(BlastSound);
	}

	public void Missile_Launch()
	{
		GetComponent<AudioSource>().PlayOneShot(MissileLaunchSound);
	}

	public void Machine_Gun_Firing()
	{
		GetComponent<AudioSource>().PlayOneShot(MachineGunSound);
	}
}
