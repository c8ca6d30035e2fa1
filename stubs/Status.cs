// Replacement of the sniper kit's character status (outside code): the bodies it leaves on death,
// one of which takes its place when a kit bullet hits it (example/KitBullet.cs).
using UnityEngine;

public class Status : MonoBehaviour
{
	public GameObject[] deadbody;
}
