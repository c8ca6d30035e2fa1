// Stand-in of Unity's Rect (engine stand-in, not Unity's code).
using System;

namespace UnityEngine;

public struct Rect
{
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	public bool Contains(Vector3 p) => Contains((Vector2)p);
	/// <summary>
	/// Prints bare numbers; Unity labels them x:, y:, width: and height:.
	/// </summary>
	public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})");
}
