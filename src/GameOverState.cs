/*
 * Outcomes a game can end with; success is 0 and so is the default value.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;
using CnControls;

public enum GameOverState
{
    success, fail, timeUp, crashed
}
