// The host's part of the engine stand-in (not a Unity API): it holds the loaded scene and runs the
// frame loop that the Unity player would run. Awake and OnEnable when an object becomes active,
// Start before a behaviour's first Update, then Update, LateUpdate and OnGUI each frame; Invoke
// and WaitForSeconds in scaled time; Destroy at the end of the frame or after its delay;
// OnCollisionEnter when colliders start touching; mouse clicks to GUITextures (else colliders) and
// GUI buttons. What the player would see and hear is kept as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Host
{
	const float FrameSeconds = 0.02f;
	static readonly List<GameObject> scene = new List<GameObject>();
	static readonly Dictionary<int, (string name, Action build)> levels = new Dictionary<int, (string, Action)>();
	static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
	static readonly List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
	static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
	static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
	static Dictionary<FieldInfo, object> initialStatics;
	static int frameCount;
	static int? pendingLevel;
	static bool building, release;
	static Vector2? press;
	static Vector2 pointer;
	static GameObject pressed;

	/// <summary>Receives each log line as it is written: prints, level loads, URLs, quits, ad requests.</summary>
	public static Action<string> Output;
	public static readonly List<string> log = new List<string>();
	/// <summary>Exceptions thrown by the scripts, which Unity logs and survives.</summary>
	public static readonly List<string> errors = new List<string>();
	/// <summary>What the last frame showed: GUI draws, visible GUITextures, enabled cameras, sounds;
	/// rects in GUI pixels, origin top left.</summary>
	public static IReadOnlyList<string> screen { get; private set; } = new List<string>();

	public static void Log(string line)
	{
		log.Add(line);
		Output?.Invoke(line);
	}

	public static void RegisterLevel(int index, string name, Action build) => levels[index] = (name, build);
	internal static int LevelIndex(string name) => levels.First(l => l.Value.name == name).Key;
	internal static void RequestLevel(int index) => pendingLevel = index;

	/// <summary>A new play session: the engine's state, and the scripts' static fields as they were
	/// when the first session began, as Unity's domain reload gives them.</summary>
	public static void Reset(Assembly scripts)
	{
		var statics = scripts.GetTypes().Where(t => !t.ContainsGenericParameters)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsInitOnly && !f.IsLiteral);
		initialStatics ??= statics.ToDictionary(f => f, f => f.GetValue(null));
		foreach (var pair in initialStatics)
			pair.Key.SetValue(null, pair.Value);
		Clear();
		log.Clear();
		errors.Clear();
		PlayerPrefs.values.Clear();
		Input.acceleration = Vector3.zero;
		screen = new List<string>();
		Time.time = 0;
		Time.timeScale = 1;
	}

	/// <summary>Loads a registered level now: the old scene is destroyed and the level's builder
	/// makes the new one, which then wakes.</summary>
	public static void LoadLevel(int index)
	{
		Clear();
		Application.loadedLevel = index;
		Log($"level loaded: {index} ({levels[index].name})");
		building = true;
		try { levels[index].build(); }
		finally { building = false; }
		foreach (var g in scene.Where(g => g.transform.parent == null).ToList())
			Wake(g);
	}

	static void Clear()
	{
		foreach (var g in scene.ToList())
			Remove(g);
		invokes.Clear();
		routines.Clear();
		doomed.Clear();
		touching.Clear();
		pendingLevel = null;
		pressed = null;
	}

	/// <summary>Takes an object out of the scene to serve as a prefab for Instantiate.</summary>
	public static GameObject Prefab(GameObject g)
	{
		g.inScene = false;
		scene.Remove(g);
		foreach (var child in g.transform.children)
			Prefab(child.gameObject);
		return g;
	}

	internal static void Add(GameObject g)
	{
		g.inScene = true;
		scene.Add(g);
	}

	/// <summary>Every object of the loaded scene, active or not.</summary>
	public static IEnumerable<GameObject> Objects => scene.ToList();
	internal static IEnumerable<GameObject> Active() => scene.Where(g => g.activeInHierarchy).ToList();
	internal static IEnumerable<Collider> Colliders() => Active().SelectMany(g => g.All<Collider>()).Where(c => c.enabled).ToList();

	internal static void Wake(GameObject g)
	{
		if (building || !g.activeInHierarchy) return;
		foreach (var m in g.All<MonoBehaviour>())
			Wake(m);
		foreach (var child in g.transform.children.ToList())
			Wake(child.gameObject);
	}

	/// <summary>An object that goes inactive stops its animations and sounds, as in Unity.</summary>
	internal static void Sleep(GameObject g)
	{
		foreach (var a in g.All<Animation>())
			a.StopAll();
		foreach (var s in g.All<AudioSource>())
			s.Stop();
		foreach (var child in g.transform.children)
			Sleep(child.gameObject);
	}

	internal static void Wake(MonoBehaviour m)
	{
		if (building) return;
		if (!m.awoken)
		{
			m.awoken = true;
			Call(m, "Awake");
		}
		if (m && m.enabled && m.gameObject.activeInHierarchy)
			Call(m, "OnEnable");
	}

	static MethodInfo Method(Type type, string name, int arguments)
	{
		for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
		{
			var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.FirstOrDefault(i => i.Name == name && i.GetParameters().Length == arguments);
			if (m != null) return m;
		}
		return null;
	}

	/// <summary>Calls a script's message method by name; an exception is logged, as Unity does.</summary>
	internal static bool Call(MonoBehaviour m, string method, params object[] args)
	{
		var info = Method(m.GetType(), method, args.Length);
		if (info == null) return false;
		try
		{
			if (info.Invoke(m, args) is IEnumerator routine)
				StartCoroutine(m, routine);
		}
		catch (TargetInvocationException e)
		{
			string error = $"{e.InnerException.GetType().Name}: {e.InnerException.Message} ({m.GetType().Name}.{method})";
			errors.Add(error);
			Log(error);
		}
		return true;
	}

	static void Send(GameObject g, string method, params object[] args)
	{
		foreach (var m in g.All<MonoBehaviour>())
			Call(m, method, args);
	}

	internal static void Invoke(MonoBehaviour m, string method, float delay) => invokes.Add((m, method, Time.time + delay));

	internal static Coroutine StartCoroutine(MonoBehaviour m, IEnumerator routine)
	{
		Step(m, routine);
		return new Coroutine();
	}

	static void Step(MonoBehaviour m, IEnumerator routine)
	{
		if (!routine.MoveNext()) return;
		float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
		routines.Add((m, routine, Time.time + wait, frameCount + 1));
	}

	internal static void Destroy(Object o, float delay) => doomed.Add((o, delay > 0 ? Time.time + delay : float.NegativeInfinity));

	static void Remove(Object o)
	{
		if (o.destroyed) return;
		if (o is Component c)
		{
			c.gameObject.components.Remove(c);
			c.destroyed = true;
			return;
		}
		var g = (GameObject)o;
		foreach (var child in g.transform.children.ToList())
			Remove(child.gameObject);
		g.transform.parent?.children.Remove(g.transform);
		foreach (var component in g.components)
			component.destroyed = true;
		g.destroyed = true;
		scene.Remove(g);
	}

	static List<MonoBehaviour> Running() =>
		Active().SelectMany(g => g.All<MonoBehaviour>()).ToList();

	static bool Runs(MonoBehaviour m) => m && m.enabled && m.gameObject.activeInHierarchy;

	static void Broadcast(string method)
	{
		foreach (var m in Running())
			if (Runs(m) && m.started)
				Call(m, method);
	}

	/// <summary>One frame of 0.02 s of unscaled time.</summary>
	public static void Frame()
	{
		frameCount++;
		Time.deltaTime = FrameSeconds * Time.timeScale;
		Time.time += Time.deltaTime;
		Mouse();
		Physics();
		foreach (var m in Running())
			if (Runs(m) && !m.started)
			{
				m.started = true;
				Call(m, "Start");
			}
		Broadcast("Update");
		Timers();
		Broadcast("LateUpdate");
		// A click is its own GUI event pass before the repaint pass that the frame shows, as in Unity.
		for (bool repaint = GUI.click == null; ; repaint = true)
		{
			GUI.drawn.Clear();
			Broadcast("OnGUI");
			GUI.click = null;
			if (repaint) break;
		}
		foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
		{
			doomed.Remove(d);
			if (d.target) Remove(d.target);
		}
		screen = Shown();
		Input.keys.Clear();
		Input.touches.Clear();
		press = null;
		release = false;
		if (pendingLevel is int level)
			LoadLevel(level);
	}

	static void Mouse()
	{
		if (press != null)
		{
			Input.mousePosition = new Vector3(pointer.x, Screen.height - pointer.y, 0);
			pressed = UnderMouse();
			if (pressed) Send(pressed, "OnMouseDown");
		}
		if (!release) return;
		GUI.click = pointer;
		if (pressed)
		{
			Send(pressed, "OnMouseUp");
			if (UnderMouse() == pressed) Send(pressed, "OnMouseUpAsButton");
		}
		pressed = null;
	}

	static GameObject UnderMouse()
	{
		var texture = Active().Select(g => g.guiTexture).Where(t => t && t.enabled && t.HitTest(Input.mousePosition))
			.OrderBy(t => t.transform.position.z).LastOrDefault();
		if (texture) return texture.gameObject;
		var camera = Camera.main;
		if (camera && UnityEngine.Physics.Raycast(camera.ViewportPointToRay(new Vector3(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height, 0)), out var hit))
			return hit.collider.gameObject;
		return null;
	}

	static void Physics()
	{
		foreach (var g in Active())
		{
			var body = g.rigidbody;
			if (body && !body.isKinematic) g.transform.position += body.velocity * Time.deltaTime;
			foreach (var agent in g.All<NavMeshAgent>()) agent.Move(Time.deltaTime);
			foreach (var animation in g.All<Animation>()) animation.Advance(Time.deltaTime);
		}
		var colliders = Colliders().ToList();
		touching.RemoveWhere(p => !p.Item1 || !p.Item2);
		for (int i = 0; i < colliders.Count; i++)
			for (int j = i + 1; j < colliders.Count; j++)
			{
				Collider a = colliders[i], b = colliders[j];
				bool moving = a.rigidbody && !a.rigidbody.isKinematic || b.rigidbody && !b.rigidbody.isKinematic;
				if (!moving || Vector3.Distance(a.worldCenter, b.worldCenter) > a.radius + b.radius)
				{
					touching.Remove((a, b));
					continue;
				}
				if (!touching.Add((a, b))) continue;
				Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
				Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
			}
	}

	static void Timers()
	{
		foreach (var call in invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).ToList())
		{
			invokes.Remove(call);
			if (call.owner) Call(call.owner, call.method);
		}
		foreach (var r in routines.Where(r => r.frame <= frameCount && r.at <= Time.time).ToList())
		{
			routines.Remove(r);
			if (r.owner && r.owner.gameObject.activeInHierarchy) Step(r.owner, r.routine);
		}
	}

	static List<string> Shown()
	{
		var shown = GUI.drawn.Select(d => "gui " + d).ToList();
		foreach (var g in Active())
		{
			var t = g.guiTexture;
			Rect r = t ? t.screenRect : default;
			if (t && t.enabled) shown.Add($"guitexture {g.name} {t.texture?.name ?? "none"} {new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height)} {t.color}");
			if (g.camera && g.camera.enabled) shown.Add($"camera {g.name} fov {g.camera.fieldOfView:0.##}");
			if (g.audio && g.audio.enabled && g.audio.isPlaying && !g.audio.mute) shown.Add($"sound {g.name} {g.audio.clip?.name}");
		}
		return shown;
	}

	/// <summary>Runs frames for the given seconds of unscaled time, 50 a second.</summary>
	public static void Run(float seconds)
	{
		for (int i = 0, n = (int)MathF.Round(seconds / FrameSeconds); i < n; i++)
			Frame();
	}

	/// <summary>Holds a key down for one frame.</summary>
	public static void Key(KeyCode key)
	{
		Input.keys.Add(key);
		Frame();
	}

	/// <summary>Presses the mouse at a screen point in GUI pixels (origin top left) for one frame.</summary>
	public static void Press(float x, float y)
	{
		pointer = new Vector2(x, y);
		press = pointer;
		Frame();
	}

	/// <summary>Releases the mouse where it was pressed, for one frame.</summary>
	public static void Release()
	{
		release = true;
		Frame();
	}

	public static void Click(float x, float y)
	{
		Press(x, y);
		Release();
	}

	/// <summary>Touches a point in pixels (origin bottom left, as Input) for one frame.</summary>
	public static void Touch(float x, float y)
	{
		Input.touches.Add(new Touch { position = new Vector2(x, y) });
		Frame();
	}

	public static void Tilt(Vector3 acceleration) => Input.acceleration = acceleration;
}
