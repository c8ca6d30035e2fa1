// Stand-in of Unity's Resources (engine stand-in): loads NAME.png from the Resources folder beside
// the program as a blank texture of the image's size.
using System;
using System.IO;

namespace UnityEngine;

public static class Resources
{
	public static Object Load(string path, Type systemTypeInstance)
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
		if (!File.Exists(file)) return null;
		byte[] png = File.ReadAllBytes(file);
		int Read(int at) => png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
		return new Texture2D(Read(16), Read(20)) { name = path };
	}
}
