// Stand-in of Unity's Touch (engine stand-in): a finger's position in pixels, origin bottom left.
namespace UnityEngine;

public struct Touch
{
	public Vector2 position;
}
