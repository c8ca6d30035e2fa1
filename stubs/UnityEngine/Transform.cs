// Stand-in of Unity's Transform (engine stand-in, not Unity's code): position and rotation relative
// to the parent; scale is kept but does not enter world positions.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
	Transform parentTransform;
	internal readonly List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

	public Vector3 position
	{
		get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
		set => localPosition = parent == null ? value : Inverse(parent.rotation) * (value - parent.position);
	}

	public Quaternion rotation
	{
		get => parent == null ? localRotation : parent.rotation * localRotation;
		set => localRotation = parent == null ? value : Inverse(parent.rotation) * value;
	}

	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 forward => rotation * Vector3.forward;
	public Vector3 right => rotation * Vector3.right;
	public Transform root => parent == null ? this : parent.root;

	/// <summary>Keeps the world position and rotation, as Unity's parent setter does.</summary>
	public Transform parent
	{
		get => parentTransform;
		set
		{
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
			position = p;
			rotation = r;
		}
	}

	public Transform Find(string path)
	{
		Transform t = this;
		foreach (string part in path.Split('/'))
		{
			t = t.children.Find(c => c.gameObject.name == part);
			if (t == null) return null;
		}
		return t;
	}

	public void LookAt(Transform target) => LookAt(target.position);
	public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position);
	public void Translate(Vector3 translation) => position += rotation * translation;
	public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
	public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

	internal override Component CloneFor(GameObject owner) => null;
}
