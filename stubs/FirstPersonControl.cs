// Replacement of Unity's mobile first-person control (standard asset; a plain stand-in): the
// soldier's scripts only switch it on. While enabled, it lets its character fall back under gravity
// to the ground it stood on at start, as the real control's gravity does after a recoil lift.
using UnityEngine;

public class FirstPersonControl : MonoBehaviour
{
	private float ground;
	private float fallSpeed;

	void Start()
	{
		ground = transform.position.y;
	}

	void Update()
	{
		Vector3 position = transform.position;
		if (position.y <= ground)
		{
			fallSpeed = 0;
			return;
		}
		fallSpeed += 9.81f * Time.deltaTime;
		position.y -= fallSpeed * Time.deltaTime;
		if (position.y < ground)
			position.y = ground;
		transform.position = position;
	}
}
