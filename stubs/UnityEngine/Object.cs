// Stand-in of Unity's Object (engine stand-in, not Unity's code): a destroyed object compares equal
// to null and converts to false.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	string objectName;
	public virtual string name { get => objectName; set => objectName = value; }
	public HideFlags hideFlags;
	internal bool destroyed;

	public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
	public static bool operator ==(Object a, Object b)
	{
		bool aLive = a, bLive = b;
		// Two distinct destroyed objects compare equal here, since neither counts as live; Unity
		// compares their instance IDs in that case and calls them unequal.
		return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
	}
	public static bool operator !=(Object a, Object b) => !(a == b);

	public static void Destroy(Object o) => Destroy(o, 0);
	public static void Destroy(Object o, float t) { if (o) Host.Destroy(o, t); }

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject source = original as GameObject ?? ((Component)original).gameObject;
		var map = new Dictionary<Object, Object>();
		GameObject copy = Clone(source, null, map);
		foreach (var pair in map)
			if (pair.Value is Component c)
				foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped))
						f.SetValue(c, mapped);
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.name = source.name + "(Clone)";
		Host.Wake(copy);
		return original is GameObject ? copy : map[original];
	}

	static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
	{
		var copy = new GameObject(source.name, source.activeSelf);
		map[source] = copy;
		copy.tag = source.tag;
		copy.layer = source.layer;
		copy.transform.parent = parent;
		copy.transform.localPosition = source.transform.localPosition;
		copy.transform.localRotation = source.transform.localRotation;
		copy.transform.localScale = source.transform.localScale;
		map[source.transform] = copy.transform;
		foreach (var c in source.components)
			if (c is not Transform)
				map[c] = copy.Attach(c.CloneFor(copy));
		foreach (var child in source.transform.children)
			Clone(child.gameObject, copy.transform, map);
		return copy;
	}

	public override string ToString() => name;
}
