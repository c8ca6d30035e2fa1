// Stand-in of Unity's Handheld (engine stand-in): the activity indicator is logged.
namespace UnityEngine;

public static class Handheld
{
	static AndroidActivityIndicatorStyle style;
	public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle s) => style = s;
	public static void StartActivityIndicator() => Host.Log($"activity indicator: {style}");
}
