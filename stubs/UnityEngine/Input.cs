// Stand-in of Unity's Input (engine stand-in): the host sets each frame's keys, touches, mouse and
// accelerometer from the player's commands.
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
	internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
	internal static readonly List<Touch> touches = new List<Touch>();
	public static Vector3 mousePosition { get; internal set; }
	public static Vector3 acceleration { get; internal set; }
	public static int touchCount => touches.Count;
	public static Touch GetTouch(int index) => touches[index];
	public static bool GetKey(KeyCode key) => keys.Contains(key);
	public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
}
