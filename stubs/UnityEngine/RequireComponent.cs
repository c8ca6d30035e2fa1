// Stand-in of Unity's RequireComponent attribute (engine stand-in): AddComponent adds the required component first, as Unity does.
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute
{
	public readonly Type type;
	public RequireComponent(Type requiredComponent) { type = requiredComponent; }
}
