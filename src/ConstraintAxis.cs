using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Saved by integer value, so inserting or reordering members shifts inspector selections.
/// </summary>
[Serializable]
public enum ConstraintAxis
{
    X,
    Y,
    Z,
}
