// Stand-in of Unity's Quaternion (engine stand-in, not Unity's code): rotations in Unity's
// left-handed frame, Euler angles applied z, then x, then y.
using System;

namespace UnityEngine;

public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	static Quaternion Axis(Vector3 a, float deg)
	{
		float h = deg * Mathf.Deg2Rad / 2, s = MathF.Sin(h);
		return new Quaternion(a.x * s, a.y * s, a.z * s, MathF.Cos(h));
	}

	public static Quaternion Euler(float x, float y, float z) => Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z);
	public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

	public static Quaternion LookRotation(Vector3 forward)
	{
		Vector3 f = forward.normalized;
		if (f == Vector3.zero) return identity;
		float yaw = MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg;
		float pitch = -MathF.Asin(Math.Clamp(f.y, -1f, 1f)) * Mathf.Rad2Deg;
		return Euler(pitch, yaw, 0);
	}

	public Vector3 eulerAngles
	{
		get
		{
			Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * Vector3.right;
			float pitch = -MathF.Asin(Math.Clamp(f.y, -1f, 1f)) * Mathf.Rad2Deg;
			float yaw = MathF.Abs(f.y) > 0.9999f ? MathF.Atan2(-u.x * MathF.Sign(f.y), -u.z * MathF.Sign(f.y)) * Mathf.Rad2Deg : MathF.Atan2(f.x, f.z) * Mathf.Rad2Deg;
			float roll = MathF.Abs(f.y) > 0.9999f ? 0 : MathF.Atan2(r.y, u.y) * Mathf.Rad2Deg;
			return new Vector3(Wrap(pitch), Wrap(yaw), Wrap(roll));
		}
	}

	/// <summary>
	/// Angles within 0.0005 degrees of 0 or 360 come out as exactly 0 here; Unity's eulerAngles
	/// does no such snapping and can report values like 359.9999.
	/// </summary>
	static float Wrap(float a) { a %= 360f; if (a < 0) a += 360f; return a >= 359.9995f || a < 0.0005f ? 0 : a; }

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
		a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = Vector3.Cross(u, v) * 2;
		return v + t * q.w + Vector3.Cross(u, t);
	}

	public override string ToString() => eulerAngles.ToString();
}
