// Stand-in of Unity's Collider (engine stand-in): every collider is a sphere around its centre,
// enough for rays and contacts.
namespace UnityEngine;

public class Collider : Component
{
	public bool enabled = true;
	public Vector3 center;
	public float radius = 0.5f;
	internal Vector3 worldCenter => transform.position + transform.rotation * center;
}
