using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Stored as its integer value; reordering members changes choices saved in scenes.
/// </summary>
[Serializable]
public enum RotationAxes
{
    MouseXAndY,
    MouseX,
    MouseY,
}
