// Stand-in of Unity's Component (engine stand-in, not Unity's code): the shortcuts look up the
// sibling component as Unity 4's properties do.
using System;
using System.Reflection;

namespace UnityEngine;

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public string tag { get => gameObject.tag; set => gameObject.tag = value; }
	public Animation animation => gameObject.animation;
	public AudioSource audio => gameObject.audio;
	public Rigidbody rigidbody => gameObject.rigidbody;
	public GUITexture guiTexture => gameObject.guiTexture;
	public Camera camera => gameObject.camera;
	public Collider collider => gameObject.GetComponent<Collider>();
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public Component GetComponent(Type type) => gameObject.GetComponent(type);

	/// <summary>Copies this component onto an instantiated object; arrays are copied, as Unity's
	/// serializer does.</summary>
	internal virtual Component CloneFor(GameObject owner)
	{
		var copy = (Component)MemberwiseClone();
		copy.gameObject = owner;
		for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (f.GetValue(this) is Array a)
					f.SetValue(copy, a.Clone());
		return copy;
	}
}
