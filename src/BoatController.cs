/*
 * Steers a CharacterController from CnControls input axes, scaling a particle emitter with forward
 * input and playing the attached audio while moving.
 */
using UnityEngine;

public class BoatController : MonoBehaviour
{
	
	CharacterController cc;
	float horizontal;
	float vertical;

	public float speed = 10;
	public float steer = 15;

	void Start ()
	{
		cc = gameObject.GetComponent<CharacterController> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		horizontal = CnControls.CnInputManager.GetAxis ("Horizontal1");
		vertical = CnControls.CnInputManager.GetAxis ("Vertical1");
		// SimpleMove takes a speed in units per second and applies gravity itself; negative
		// vertical input moves backward.
		cc.SimpleMove (gameObject.transform.forward * speed * vertical);

		// Turns horizontal times steer degrees each frame, for example 15 at full input.
		transform.Rotate (0f, horizontal * steer, 0f);

		gameObject.transform.GetChild (10).GetComponent<EllipsoidParticleEmitter> ().maxEmission = speed * vertical * 100f;

		// Only positive input starts the sound; backward or leftward input alone stops it.
		if (horizontal > 0f || vertical > 0f)
		{
			if (!gameObject.GetComponent<AudioSource>().isPlaying)
			{
				gameObject.GetComponent<AudioSource>().Play();
			}
		}
		else
		{
			if(gameObject.GetComponent<AudioSource>().isPlaying)
				gameObject.GetComponent<AudioSource>().Stop();

		}
	}
	
}
