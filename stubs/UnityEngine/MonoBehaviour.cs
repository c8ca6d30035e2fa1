// Stand-in of Unity's MonoBehaviour (engine stand-in): Invoke and coroutines run on the host's
// frame loop in scaled time.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
	internal bool awoken, started;

	public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);
	public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
	public static void print(object message) => Host.Log(message?.ToString() ?? "Null");

	internal override Component CloneFor(GameObject owner)
	{
		var copy = (MonoBehaviour)base.CloneFor(owner);
		copy.awoken = copy.started = false;
		return copy;
	}
}
