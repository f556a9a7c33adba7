using UnityEngine;

/// <summary>
/// On-foot archer: reads the CnControls joystick, drives the animator's axes and turns about y.
/// </summary>
public class HeroCtrl : MonoBehaviour
{
	public float h;
	public float v;
	// Degrees per second at full horizontal deflection.
	public float turnSpeed = 90f;

	void Update()
	{
		h = CnControls.CnInputManager.GetAxis("Horizontal");
		v = CnControls.CnInputManager.GetAxis("Vertical");

		Animator animator = GetComponent<Animator>();
		if (animator)
		{
			animator.SetFloat("AxisX", h);
			animator.SetFloat("AxisY", v);
		}

		transform.Rotate(0, h * turnSpeed * Time.deltaTime, 0);
	}
}
