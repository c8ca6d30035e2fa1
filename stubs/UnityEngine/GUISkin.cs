// Stand-in of Unity's GUISkin (engine stand-in).
namespace UnityEngine;

public class GUISkin : Object
{
	public GUIStyle[] customStyles = new GUIStyle[0];
}
