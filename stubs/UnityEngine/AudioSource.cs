// Stand-in of Unity's AudioSource (engine stand-in): nothing is heard; a playing, unmuted source is
// listed among what the player hears, and one-shot sounds are logged.
namespace UnityEngine;

public class AudioSource : Behaviour
{
	public AudioClip clip;
	public bool mute;
	public float volume = 1;
	public float minDistance = 1;
	public bool isPlaying { get; private set; }

	public void Play() => isPlaying = true;
	public void Stop() => isPlaying = false;
	public void PlayOneShot(AudioClip clip, float volumeScale) { if (!mute) Host.Log($"sound: {clip?.name} once"); }
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Host.Log($"sound: {clip?.name} at {position}");
}
