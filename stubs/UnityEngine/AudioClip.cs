// Stand-in of Unity's AudioClip (engine stand-in): a name and a length in seconds.
namespace UnityEngine;

public class AudioClip : Object
{
	public float length = 1;
}
