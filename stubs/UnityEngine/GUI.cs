// Stand-in of Unity's immediate GUI (engine stand-in): each call is recorded as text for the frame,
// and a button or slider takes a click that falls inside it (inside a window, rects are relative to
// the window). The first control that takes a click uses it up.
using System.Collections.Generic;

namespace UnityEngine;

public static class GUI
{
	public delegate void WindowFunction(int id);
	public static GUISkin skin { get; set; }
	internal static readonly List<string> drawn = new List<string>();
	internal static Vector2? click;
	static Vector2 offset;

	static Rect Place(Rect r) => new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
	static string Name(Texture t) => t == null ? "none" : t.name;

	static bool Clicked(Rect r)
	{
		if (click == null || !r.Contains(click.Value)) return false;
		click = null;
		return true;
	}

	public static bool Button(Rect position, string text)
	{
		Rect r = Place(position);
		drawn.Add($"button {r} \"{text}\"");
		return Clicked(r);
	}

	public static bool Button(Rect position, Texture image, GUIStyle style)
	{
		Rect r = Place(position);
		drawn.Add($"button {r} {Name(image)}");
		return Clicked(r);
	}

	public static void DrawTexture(Rect position, Texture image) => drawn.Add($"texture {Place(position)} {Name(image)}");
	public static void Label(Rect position, string text, GUIStyle style) => drawn.Add($"label {Place(position)} \"{text}\"");

	public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
	{
		drawn.Add($"window {id} {clientRect}");
		Vector2 outer = offset;
		offset = new Vector2(outer.x + clientRect.x, outer.y + clientRect.y);
		func(id);
		offset = outer;
		return clientRect;
	}

	/// <summary>The thumb follows a click inside the slider: topValue at the top edge, bottomValue
	/// at the bottom edge.</summary>
	public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
	{
		Rect r = Place(position);
		Vector2? at = click;
		if (Clicked(r))
			value = Mathf.Lerp(topValue, bottomValue, (at.Value.y - r.y) / r.height);
		drawn.Add($"slider {r} {value:0.##}");
		return value;
	}
}
