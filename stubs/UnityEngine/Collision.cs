// Stand-in of Unity's Collision (engine stand-in): what OnCollisionEnter receives about the other
// collider.
namespace UnityEngine;

public class Collision
{
	public Collider collider { get; internal set; }
	public GameObject gameObject => collider.gameObject;
	public Transform transform => collider.transform;
}
