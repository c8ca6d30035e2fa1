// Replacement of the social sharing plug-in (outside code; a plain stand-in): the share is printed.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url) { MonoBehaviour.print("share: " + title + " " + url); }
}
