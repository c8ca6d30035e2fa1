// Replacement of Unity's mobile joystick (standard asset; a plain stand-in): whether the player is
// moving it.
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public static bool isPlayerMoveActive;
}
