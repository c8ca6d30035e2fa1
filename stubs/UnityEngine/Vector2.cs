// Stand-in of Unity's Vector2 (engine stand-in, not Unity's code).
using System;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1})");
}
