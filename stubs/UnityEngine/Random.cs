// Stand-in of Unity's Random (engine stand-in): the int range excludes max, the float range
// includes it.
namespace UnityEngine;

public static class Random
{
	internal static System.Random source = new System.Random();
	public static int seed { set => source = new System.Random(value); }
	public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);
	public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
}
