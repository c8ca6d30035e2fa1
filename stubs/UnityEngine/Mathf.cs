// Stand-in of Unity's Mathf (engine stand-in, not Unity's code).
using System;

namespace UnityEngine;

public static class Mathf
{
	public const float Deg2Rad = MathF.PI / 180f;
	public const float Rad2Deg = 180f / MathF.PI;
	public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

	/// <summary>Lerp for angles in degrees: it goes the short way round.</summary>
	public static float LerpAngle(float a, float b, float t)
	{
		float delta = (b - a) % 360;
		if (delta < 0)
			delta += 360;
		if (delta > 180)
			delta -= 360;
		return a + delta * Clamp01(t);
	}
	public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	public static float Cos(float f) => MathF.Cos(f);
	public static float Sin(float f) => MathF.Sin(f);
}
