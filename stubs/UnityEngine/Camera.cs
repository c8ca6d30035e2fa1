// Stand-in of Unity's Camera (engine stand-in): nothing is rendered; an enabled camera on an active
// object is listed among what the player sees.
using System;
using System.Linq;

namespace UnityEngine;

public class Camera : Behaviour
{
	public float fieldOfView = 60;
	public float farClipPlane = 1000;

	public static Camera main => Host.Active().Where(g => g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c != null && c.enabled);

	public Ray ViewportPointToRay(Vector3 point)
	{
		float h = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		var local = new Vector3((point.x - 0.5f) * 2 * h * Screen.width / Screen.height, (point.y - 0.5f) * 2 * h, 1);
		return new Ray(transform.position, transform.rotation * local);
	}
}
