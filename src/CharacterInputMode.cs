/*
 * Declares an enum with exactly two values, Desktop and Mobile.
 */
using UnityEngine;
using UnityEngine.UI;
public enum CharacterInputMode
{
    Desktop, Mobile,
}
