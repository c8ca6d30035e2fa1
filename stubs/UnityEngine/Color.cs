// Stand-in of Unity's Color (engine stand-in, not Unity's code).
using System;

namespace UnityEngine;

public struct Color
{
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color blue => new Color(0, 0, 1, 1);
	public static Color red => new Color(1, 0, 0, 1);
	public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
}
