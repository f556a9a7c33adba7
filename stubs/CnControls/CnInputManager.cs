// Stand-in for CnControls' CnInputManager: answers axes from the joysticks in the scene.
using UnityEngine;

namespace CnControls
{
	public static class CnInputManager
	{
		/// <summary>
		/// The axis of the first enabled joystick on an active object that has this axis name;
		/// 0 when there is none.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			foreach (SimpleJoystick joystick in Object.FindObjectsOfType<SimpleJoystick>())
			{
				if (joystick.isActiveAndEnabled && (joystick.HorizontalAxisName == axisName || joystick.VerticalAxisName == axisName))
				{
					return joystick.GetAxis(axisName);
				}
			}
			return 0f;
		}
	}
}
