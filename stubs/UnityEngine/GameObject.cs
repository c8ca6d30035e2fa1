// Stand-in of Unity's GameObject (engine stand-in, not Unity's code). Find and the tag searches see
// active objects of the loaded scene only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Components sit in one list per object; lookups skip destroyed ones, and activation changes wake
/// or sleep the object through Host.
/// </summary>
public sealed class GameObject : Object
{
	internal readonly List<Component> components = new List<Component>();
	internal bool inScene;
	bool isActive;
	public string tag = "Untagged";
	public int layer;
	public Transform transform { get; }
	public GameObject gameObject => this;

	public GameObject(string name) : this(name, true) { }

	internal GameObject(string name, bool active)
	{
		this.name = name;
		isActive = active;
		transform = (Transform)Attach(new Transform());
		Host.Add(this);
	}

	public bool activeSelf => isActive;
	public bool activeInHierarchy => isActive && inScene && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public bool active { get => activeInHierarchy; set => SetActive(value); }

	public void SetActive(bool value)
	{
		bool was = activeInHierarchy;
		isActive = value;
		if (!was && activeInHierarchy)
			Host.Wake(this);
		if (was && !activeInHierarchy)
			Host.Sleep(this);
	}

	public Animation animation => GetComponent<Animation>();
	public AudioSource audio => GetComponent<AudioSource>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public GUITexture guiTexture => GetComponent<GUITexture>();
	public Camera camera => GetComponent<Camera>();

	public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
	public Component[] GetComponents() => components.Where(c => !c.destroyed).ToArray();
	internal IEnumerable<T> All<T>() => components.Where(c => !c.destroyed).OfType<T>().ToList();

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	public Component AddComponent(Type type)
	{
		foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			if (GetComponent(r.type) == null)
				AddComponent(r.type);
		var c = Attach((Component)Activator.CreateInstance(type));
		if (c is MonoBehaviour m && activeInHierarchy)
			Host.Wake(m);
		return c;
	}

	internal Component Attach(Component c)
	{
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public void SendMessage(string methodName) => SendMessage(methodName, null);

	public void SendMessage(string methodName, object value)
	{
		bool received = false;
		foreach (var m in All<MonoBehaviour>())
			received |= value == null ? Host.Call(m, methodName) : Host.Call(m, methodName, value);
		if (!received)
			Host.Log($"SendMessage {methodName} has no receiver!");
	}

	public static GameObject Find(string name) => Host.Active().FirstOrDefault(g => g.name == name);
	/// <summary>
	/// A tag that was never defined gives null here, unlike Unity, which throws.
	/// </summary>
	public static GameObject FindGameObjectWithTag(string tag) => Host.Active().FirstOrDefault(g => g.tag == tag);
	public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Active().Where(g => g.tag == tag).ToArray();
}
