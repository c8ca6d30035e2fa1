// Stand-in of Unity's Debug (engine stand-in): lines are drawn only in the editor, so nothing here.
namespace UnityEngine;

public static class Debug
{
	public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
}
