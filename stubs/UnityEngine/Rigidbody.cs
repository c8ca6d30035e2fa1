// Stand-in of Unity's Rigidbody (engine stand-in): moves by its velocity each frame unless kinematic;
// no gravity. A body's collider reports contacts (OnCollisionEnter).
namespace UnityEngine;

public class Rigidbody : Component
{
	public bool isKinematic;
	public Vector3 velocity;
	public RigidbodyConstraints constraints;

	/// <summary>A force over one physics step of 0.02 s on a mass of 1, as Unity's default mode.</summary>
	public void AddForce(Vector3 force) => velocity += force * 0.02f;
}
