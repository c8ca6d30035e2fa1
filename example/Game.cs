/*
 * Builds a play session and drives it from text commands. Start resets the host with this
 * assembly, registers the four scene builders under the indexes Levels lists them in, and loads
 * the named one. Run splits a line into a verb and numeric arguments, and sends it to host input,
 * object inspection, or the kit's zoom and shoot actions. It returns the command's answer followed
 * by the log lines the command added. Show, Zoom and Shoot read live objects through Host.Objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using MimeVex;
using UnityEngine;

/// <summary>
/// The engine's part: registers the four levels, starts one, and plays the player's typed commands.
/// </summary>
public static class Game
{
	/// <summary>
	/// Each name's index is the number Start registers its scene under and then loads by, so this
	/// order must stay in step with the RegisterLevel calls.
	/// </summary>
	public static readonly string[] Levels = { "menu", "level", "traffic", "ads" };

	/// <summary>A fresh play session that starts at the named level.</summary>
	public static void Start(string level)
	{
		Host.Reset(typeof(MainMenu).Assembly);
		Host.RegisterLevel(0, "menu", MenuScene.Create);
		Host.RegisterLevel(1, "level", LevelScene.Create);
		Host.RegisterLevel(2, "traffic", TrafficScene.Create);
		Host.RegisterLevel(3, "ads", AdsScene.Create);
		// A name missing from Levels gives index -1; Program rejects such names before it calls
		// Start.
		Host.LoadLevel(Array.IndexOf(Levels, level));
	}

	/// <summary>Runs one command and returns what it printed: the command's own answer, then the
	/// log lines it caused, a repeated line once with its count.</summary>
	public static List<string> Run(string line)
	{
		// Records the log length before the command, so only the lines this command causes are
		// returned at the end.
		int logged = Host.log.Count;
		var answer = new List<string>();
		string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		// Every argument word is parsed with the invariant culture. One word that is not a number
		// empties the whole array, so "click 1 x" matches no numeric case and ends as an unknown
		// command.
		float[] n = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		if (n.Any(float.IsNaN))
			n = new float[0];
		switch (w.Length == 0 ? "" : w[0])
		{
			case "": break;
			case "wait" when n.Length == 1: Host.Run(n[0]); break;
			case "key" when Enum.TryParse(arg, out KeyCode key): Host.Key(key); break;
			case "click" when n.Length == 2: Host.Click(n[0], n[1]); break;
			case "touch" when n.Length == 2: Host.Touch(n[0], n[1]); break;
			case "tilt" when n.Length == 3: Host.Tilt(new Vector3(n[0], n[1], n[2])); break;
			case "show": answer.AddRange(Show(arg)); break;
			case "screen": answer.AddRange(Host.screen); break;
			case "zoom": answer.Add(Zoom()); break;
			case "shoot": answer.Add(Shoot(arg)); break;
			case "calibrate": BririVex.Caliberate(); break;
			case "accel":
				answer.Add(string.Format(CultureInfo.InvariantCulture, "x {0:0.###} y {1:0.###} z {2:0.###} rawX {3:0.###} rawY {4:0.###} rawZ {5:0.###}",
					BririVex.x, BririVex.y, BririVex.z, BririVex.rawX, BririVex.rawY, BririVex.rawZ));
				break;
			default: answer.Add("unknown command: " + line.Trim()); break;
		}
		var caused = Host.log.Skip(logged).ToList();
		// Distinct keeps first-seen order, and each line is counted within this command's slice of
		// the log: A, B, A gives "A (x2)" then "B".
		answer.AddRange(caused.Distinct().Select(l => caused.Count(c => c == l) is int k && k > 1 ? $"{l} (x{k})" : l));
		return answer;
	}

	static GameObject Find(string name) => Host.Objects.FirstOrDefault(g => g.name == name);

	/// <summary>An object's state: active, tag, position, and each component's public fields.</summary>
	static IEnumerable<string> Show(string name)
	{
		var g = Find(name);
		if (g == null)
		{
			yield return "no object named " + name;
			yield break;
		}
		yield return $"{g.name}: active {g.activeInHierarchy}, tag {g.tag}, layer {g.layer}, position {g.transform.position}, rotation {g.transform.eulerAngles}";
		foreach (var c in g.GetComponents().Where(c => c is not Transform))
		{
			var values = new List<string>();
			if (c is Behaviour b) values.Add("enabled " + b.enabled);
			// Walks from the component's own type up through its base types and stops at the Unity
			// base classes. DeclaredOnly lists each level's public fields and non-indexed
			// value-type properties once.
			for (Type t = c.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					values.Add(f.Name + " " + Text(f.GetValue(c)));
				foreach (var p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (p.GetIndexParameters().Length == 0 && p.PropertyType.IsValueType)
						values.Add(p.Name + " " + Text(p.GetValue(c)));
			}
			if (c is Animation a) values.Add("playing " + a);
			yield return $"  {c.GetType().Name}: {string.Join(", ", values)}";
		}
	}

	/// <summary>
	/// The string case must come before IEnumerable, or a string would print as a list of
	/// characters. A destroyed Unity object tests false and prints as null. Floats keep three
	/// decimals, so 1.23456 shows as 1.235.
	/// </summary>
	static string Text(object value) => value switch
	{
		null => "null",
		UnityEngine.Object o => o ? o.name : "null",
		string s => '"' + s + '"',
		float f => f.ToString("0.###", CultureInfo.InvariantCulture),
		IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]",
		_ => Convert.ToString(value, CultureInfo.InvariantCulture)
	};

	/// <summary>The kit's part: toggles the active sniper gun's zoom.</summary>
	static string Zoom()
	{
		var gun = Host.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Gun>()).FirstOrDefault(g => g != null);
		if (gun == null)
			return "no sniper gun is active";
		gun.Zooming = !gun.Zooming;
		return $"{gun.name} zooming {gun.Zooming}";
	}

	/// <summary>The kit's part: fires a kit bullet from the active sniper at the named target.</summary>
	static string Shoot(string name)
	{
		// The preset is checked first, so with no active sniper that answer wins even when the
		// target name is also bad.
		var preset = Host.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<AS_ActionPreset>()).FirstOrDefault(p => p != null);
		var target = Find(name);
		if (preset == null)
			return "no sniper is active";
		if (target == null || !target.activeInHierarchy || target.GetComponent<AS_BulletHiter>() == null)
			return name + " is not a kit target";
		// The bullet starts 1.5 units above the sniper and faces the target. preset.Shoot runs now
		// and clears the camera's Detected and HitTarget flags, before KitBullet's Update reports
		// sight and hit.
		var bullet = new GameObject("KitBullet");
		bullet.transform.position = preset.transform.position + new Vector3(0, 1.5f, 0);
		bullet.transform.LookAt(target.transform.position);
		bullet.AddComponent<AS_Bullet>();
		var flight = bullet.AddComponent<KitBullet>();
		flight.preset = preset;
		flight.target = target.GetComponent<AS_BulletHiter>();
		preset.Shoot(bullet);
		return $"{preset.name} shoots at {name}";
	}
}
