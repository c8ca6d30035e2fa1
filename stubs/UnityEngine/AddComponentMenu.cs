// Stand-in of Unity's AddComponentMenu attribute (engine stand-in).
using System;

namespace UnityEngine;

public sealed class AddComponentMenu : Attribute
{
	public AddComponentMenu(string menuName) { }
}
