// Stand-in of Unity's WaitForSeconds (engine stand-in): a coroutine yielding it resumes after the
// given seconds of scaled time.
namespace UnityEngine;

public sealed class WaitForSeconds
{
	internal readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}
