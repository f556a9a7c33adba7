// Stand-in for CnControls' SimpleJoystick: reads its axes from how far the stick is moved.
using UnityEngine;

namespace CnControls
{
	/// <summary>
	/// The stick is the second child; its offset from the rest position, divided by
	/// MovementRange, gives the axis values in -1..1.
	/// </summary>
	public class SimpleJoystick : MonoBehaviour
	{
		public float MovementRange = 50f;
		public string HorizontalAxisName = "Horizontal";
		public string VerticalAxisName = "Vertical";

		Transform stick;
		Vector3 rest;

		void Awake()
		{
			stick = transform.GetChild(1);
			rest = stick.localPosition;
		}

		public float GetAxis(string axisName)
		{
			if (stick == null)
			{
				return 0f;
			}

			Vector3 offset = stick.localPosition - rest;
			if (axisName == HorizontalAxisName)
			{
				return Mathf.Clamp(offset.x / MovementRange, -1f, 1f);
			}
			if (axisName == VerticalAxisName)
			{
				return Mathf.Clamp(offset.y / MovementRange, -1f, 1f);
			}
			return 0f;
		}
	}
}
