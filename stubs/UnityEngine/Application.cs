// Stand-in of Unity's Application (engine stand-in): levels are the ones the host has registered and
// load at the end of the frame; quitting and opening a URL are logged.
namespace UnityEngine;

public static class Application
{
	public static int loadedLevel { get; internal set; }
	public static RuntimePlatform platform => RuntimePlatform.Android;
	public static void LoadLevel(int index) => Host.RequestLevel(index);
	public static void LoadLevel(string name) => Host.RequestLevel(Host.LevelIndex(name));
	public static void Quit() => Host.Log("quit");
	public static void OpenURL(string url) => Host.Log("open URL: " + url);
}
