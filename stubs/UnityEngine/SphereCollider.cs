// Stand-in of Unity's SphereCollider (engine stand-in).
namespace UnityEngine;

public class SphereCollider : Collider { }
