// Stand-in of Unity's Animation (engine stand-in): nothing moves; each state plays for its clip's
// length divided by its speed, or until stopped when it loops.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Animation : Behaviour
{
	Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

	public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : null;
	public bool isPlaying => states.Values.Any(s => s.playing);
	public bool IsPlaying(string name) => this[name]?.playing == true;

	public void AddClip(AnimationClip clip, string newName) =>
		states[newName] = new AnimationState { name = newName, length = clip.length, wrapMode = clip.wrapMode };

	public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);

	/// <summary>A state already playing goes on from where it is, as in Unity; on an inactive object
	/// nothing plays.</summary>
	public bool Play(string animation, PlayMode mode)
	{
		var state = this[animation];
		if (!gameObject.activeInHierarchy)
			return false;
		if (state == null)
		{
			Host.Log($"The animation state {animation} could not be played because it couldn't be found!");
			return false;
		}
		foreach (var s in states.Values)
			if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer))
				s.playing = false;
		if (!state.playing)
			state.time = 0;
		state.playing = true;
		return true;
	}

	public void CrossFade(string animation, float fadeLength) => Play(animation);
	public void Stop(string name) { if (this[name] != null) this[name].playing = false; }

	internal void StopAll()
	{
		foreach (var s in states.Values)
			s.playing = false;
	}

	internal void Advance(float deltaTime)
	{
		foreach (var s in states.Values.Where(s => s.playing))
		{
			s.time += deltaTime * s.speed;
			if (s.wrapMode != WrapMode.Loop && s.time >= s.length)
				s.playing = false;
		}
	}

	internal override Component CloneFor(GameObject owner)
	{
		var copy = (Animation)base.CloneFor(owner);
		copy.states = states.ToDictionary(p => p.Key, p => (AnimationState)p.Value.MemberwiseCopy());
		return copy;
	}

	public override string ToString() => string.Join(", ", states.Values.Where(s => s.playing).Select(s => s.name));
}
