using UnityEngine;

/// <summary>
/// A soldier unit's health, on the unit's root object: full at 1500, the scale playerwitch draws
/// its bar against; enemy fire takes it down. At 0 the unit counts as down, once, and is destroyed.
/// </summary>
public class Player2_Health : MonoBehaviour
{
	public float P_Health = 1500f;
	private bool down;

	void Update ()
	{
		if (P_Health <= 0 && !down)
		{
			down = true;
			LevelResultWindow.PlayerDown++;
			Destroy(gameObject);
		}
	}
}
