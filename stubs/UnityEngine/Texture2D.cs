// Stand-in of Unity's Texture2D (engine stand-in): a blank image of the given size.
namespace UnityEngine;

public class Texture2D : Texture
{
	public Texture2D(int width, int height) { this.width = width; this.height = height; }
}
