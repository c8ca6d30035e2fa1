// Stand-in of Unity's Physics (engine stand-in): rays against the sphere colliders of active objects,
// skipping the Ignore Raycast layer and any collider the ray starts inside.
using System;

namespace UnityEngine;

public static class Physics
{
	public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);

	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
	{
		hit = new RaycastHit { distance = float.PositiveInfinity };
		Vector3 d = direction.normalized;
		foreach (var c in Host.Colliders())
		{
			if (c.gameObject.layer == LayerMask.NameToLayer("Ignore Raycast")) continue;
			Vector3 m = origin - c.worldCenter;
			float b = Vector3.Dot(m, d), q = Vector3.Dot(m, m) - c.radius * c.radius;
			if (q <= 0 || b > 0 || b * b - q < 0) continue;
			float t = -b - MathF.Sqrt(b * b - q);
			if (t <= maxDistance && t < hit.distance)
				hit = new RaycastHit { collider = c, distance = t, point = origin + d * t };
		}
		return hit.collider != null;
	}
}
