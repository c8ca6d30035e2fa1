// Stand-in of Unity's GUITexture (engine stand-in): placed by its transform in viewport units (0..1,
// origin bottom left) sized by localScale times the screen, plus pixelInset in pixels.
namespace UnityEngine;

public class GUITexture : Behaviour
{
	public Texture texture;
	public Rect pixelInset;
	public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

	/// <summary>The rect on screen in pixels, origin bottom left as Input's positions.</summary>
	public Rect screenRect
	{
		get
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
		}
	}

	public bool HitTest(Vector3 screenPosition) => screenRect.Contains(screenPosition);
}
