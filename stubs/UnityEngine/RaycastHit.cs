// Stand-in of Unity's RaycastHit (engine stand-in).
namespace UnityEngine;

public struct RaycastHit
{
	public Collider collider;
	public Vector3 point;
	public float distance;
	public Transform transform => collider.transform;
}
