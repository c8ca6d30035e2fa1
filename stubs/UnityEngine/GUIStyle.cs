// Stand-in of Unity's GUIStyle (engine stand-in): a name and a font size; a string names a style.
namespace UnityEngine;

public class GUIStyle
{
	public string name = "";
	public int fontSize;
	public static GUIStyle none => new GUIStyle { name = "none" };
	public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
}
