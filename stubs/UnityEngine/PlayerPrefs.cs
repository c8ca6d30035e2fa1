// Stand-in of Unity's PlayerPrefs (engine stand-in): kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerPrefs
{
	internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
	public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
	public static void SetInt(string key, int value) => values[key] = value;
	public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
	public static void Save() { }
}
