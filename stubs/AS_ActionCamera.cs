// Replacement of the sniper kit's bullet-time camera (outside code, written from the preset's
// calls). It sits on the object named "AS_ActionCamera"; its Camera is on only while an action
// plays. It keeps its place relative to the object it follows, looks at ObjectLookAt, and holds a
// slow time scale for the given seconds of real time.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
	public bool InAction;
	public GameObject ObjectLookAt;
	public GameObject ObjectFollowing;
	public bool Follow = true;
	public bool HitTarget;
	public bool Detected;
	private Vector3 place;
	private Vector3 offset;
	private bool glide;
	private float actionLeft;
	private float slowLeft;
	private float nextScale = -1;
	private float nextSeconds;

	/// <summary>Moves the camera to position at once, or, with glide, eases it there.</summary>
	public void SetPosition(Vector3 position, bool glide)
	{
		place = position;
		this.glide = glide;
		offset = ObjectFollowing ? position - ObjectFollowing.transform.position : Vector3.zero;
		if (!glide)
			transform.position = position;
	}

	/// <summary>Turns the camera on for an action of the given seconds; a new call restarts it.</summary>
	public void ActionBullet(float seconds)
	{
		InAction = true;
		actionLeft = seconds;
		camera.enabled = true;
	}

	/// <summary>Slows time from the end of this frame.</summary>
	public void Slowmotion(float scale, float seconds)
	{
		nextScale = scale;
		nextSeconds = seconds;
	}

	/// <summary>Slows time at once.</summary>
	public void SlowmotionNow(float scale, float seconds)
	{
		Time.timeScale = scale;
		slowLeft = seconds;
	}

	void LateUpdate()
	{
		float real = Time.timeScale > 0 ? Time.deltaTime / Time.timeScale : 0;
		Vector3 goal = Follow && ObjectFollowing ? ObjectFollowing.transform.position + offset : place;
		transform.position = glide ? Vector3.Lerp(transform.position, goal, 10 * real) : goal;
		if (ObjectLookAt)
			transform.LookAt(ObjectLookAt.transform.position);
		if (slowLeft > 0 && (slowLeft -= real) <= 0)
			Time.timeScale = 1;
		if (nextScale >= 0)
		{
			SlowmotionNow(nextScale, nextSeconds);
			nextScale = -1;
		}
		if (InAction && (actionLeft -= real) <= 0)
		{
			InAction = false;
			camera.enabled = false;
			Time.timeScale = 1;
		}
	}
}
