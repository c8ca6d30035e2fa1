// Stand-in of Unity's RigidbodyConstraints (engine stand-in).
namespace UnityEngine;

[System.Flags]
public enum RigidbodyConstraints
{
	None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
	FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
}
