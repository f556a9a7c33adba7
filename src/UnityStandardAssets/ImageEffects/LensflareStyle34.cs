/*
 * Lens flare styles with explicit values 0 to 2. Combined is its own value, not a union of flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;
using CnControls;

namespace UnityStandardAssets.ImageEffects
{
	public enum LensflareStyle34 
	{
		Ghosting = 0,
		Anamorphic = 1,
		Combined = 2,
	}
}
