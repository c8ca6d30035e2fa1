// Stand-in of Unity's GUIText (engine stand-in).
namespace UnityEngine;

public class GUIText : Behaviour
{
	public string text;
}
