/*
 * Serializable enum of three choices; MouseXAndY comes first, with value 0.
 */
using System;
using UnityEngine;

[Serializable]
public enum RotationAxes
{
    MouseXAndY,
    MouseX,
    MouseY,
}
