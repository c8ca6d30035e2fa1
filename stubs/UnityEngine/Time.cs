// Stand-in of Unity's Time (engine stand-in): the host's frames advance it; time and deltaTime are
// scaled by timeScale.
namespace UnityEngine;

public static class Time
{
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
	public static float timeScale { get; set; } = 1;
}
