using System;
using System.Linq;

/// <summary>
/// The start: dotnet run --project example -- menu|level|traffic|ads, then one command a line.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string level = args.Length > 0 ? args[0] : "menu";
		if (!Game.Levels.Contains(level))
		{
			Console.Error.WriteLine("usage: example menu|level|traffic|ads");
			return 2;
		}
		Game.Start(level);
		foreach (string line in UnityEngine.Host.log)
			Console.WriteLine(line);
		string command;
		while ((command = Console.ReadLine()) != null)
			foreach (string line in Game.Run(command))
				Console.WriteLine(line);
		return 0;
	}
}
