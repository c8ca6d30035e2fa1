// Stand-in of Unity's AnimationClip (engine stand-in): a name, a length in seconds and a wrap mode.
namespace UnityEngine;

public class AnimationClip : Object
{
	public float length = 1;
	public WrapMode wrapMode;
}
