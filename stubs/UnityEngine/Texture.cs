// Stand-in of Unity's Texture (engine stand-in): a named image size.
namespace UnityEngine;

public class Texture : Object
{
	public int width { get; protected set; }
	public int height { get; protected set; }
}
