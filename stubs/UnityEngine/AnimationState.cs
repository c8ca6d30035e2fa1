// Stand-in of Unity's AnimationState (engine stand-in).
namespace UnityEngine;

public class AnimationState
{
	public string name;
	public int layer;
	public float speed = 1;
	public float time;
	public float length;
	public WrapMode wrapMode;
	internal bool playing;
	internal object MemberwiseCopy() => MemberwiseClone();
}
