/*
 * Bit flags naming the allowed movement axes.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.ImageEffects;
using CnControls;

namespace CnControls
{
    [System.Flags]
    public enum ControlMovementDirection
    {
        Horizontal = 1,
        Vertical = 2,
        /// <summary>
        /// Both sets both bits (1 | 2 = 3), so testing either flag against it succeeds.
        /// </summary>
        Both = Horizontal | Vertical
    }
}
