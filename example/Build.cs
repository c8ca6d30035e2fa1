using UnityEngine;

/// <summary>
/// Small helpers the scene builders share: objects, prefabs, blank art, sounds and animations, as a
/// Unity scene file would hold them.
/// </summary>
public static class Build
{
	public static GameObject Object(string name, float x, float y, float z, string tag = "Untagged", bool active = true, GameObject parent = null)
	{
		var g = new GameObject(name);
		g.tag = tag;
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	public static GameObject Prefab(string name) => Host.Prefab(new GameObject(name));

	/// <summary>A blank texture standing for the scene's art.</summary>
	public static Texture2D Art(string name) => new Texture2D(64, 64) { name = name };

	public static AudioClip Clip(string name) => new AudioClip { name = name };

	public static AudioSource Sound(GameObject g, string clip)
	{
		var source = g.AddComponent<AudioSource>();
		source.clip = Clip(clip);
		return source;
	}

	public static AnimationClip Motion(string name, float length = 1, bool loop = false) =>
		new AnimationClip { name = name, length = length, wrapMode = loop ? WrapMode.Loop : WrapMode.Once };

	public static Animation Animations(GameObject g, params AnimationClip[] clips)
	{
		var animation = g.AddComponent<Animation>();
		foreach (var clip in clips)
			animation.AddClip(clip, clip.name);
		return animation;
	}

	public static SphereCollider Sphere(GameObject g, float radius = 0.5f)
	{
		var sphere = g.AddComponent<SphereCollider>();
		sphere.radius = radius;
		return sphere;
	}

	/// <summary>A GUITexture centred at a viewport point (0..1, origin bottom left), sized by scale
	/// times the screen; z orders overlapping ones.</summary>
	public static GUITexture Gui(string name, float x, float y, float z, float scaleX, float scaleY, string art, bool active = true)
	{
		var g = Object(name, x, y, z, active: active);
		g.transform.localScale = new Vector3(scaleX, scaleY, 1);
		var t = g.AddComponent<GUITexture>();
		t.texture = Art(art);
		return t;
	}
}
