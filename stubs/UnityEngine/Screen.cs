// Stand-in of Unity's Screen (engine stand-in): a 1280 x 720 landscape device.
namespace UnityEngine;

public static class Screen
{
	public static int width { get; internal set; } = 1280;
	public static int height { get; internal set; } = 720;
}
