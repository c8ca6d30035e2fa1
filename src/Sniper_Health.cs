using UnityEngine;

/// <summary>
/// A sniper unit's health: full at 1500, the scale playerwitch draws its bar against; enemy fire
/// takes it down. At 0 the unit counts as down, once, and is destroyed.
/// </summary>
public class Sniper_Health : MonoBehaviour
{
	public float Health = 1500f;
	private bool down;

	void Update ()
	{
		if (Health <= 0 && !down)
		{
			down = true;
			LevelResultWindow.PlayerDown++;
			Destroy(gameObject);
		}
	}
}
