/*
 * Two game modes: FreeMode has value 0 and is the default, and CareerMode is 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;
using CnControls;

public enum GameMode
{
    FreeMode, CareerMode
}
