using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a fresh play session at one of the example's levels and plays commands through it, as a
/// player at the example's prompt.
/// </summary>
public static class Play
{
	public static void Start(string level) => Game.Start(level);

	public static List<string> Do(params string[] commands) => commands.SelectMany(Game.Run).ToList();

	public static GameObject Find(string name) => Host.Objects.FirstOrDefault(g => g.name == name);

	public static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

	public static bool Shows(string text) => Host.screen.Any(l => l.Contains(text));

	public static bool Logged(string text) => Host.log.Any(l => l.Contains(text));
}
