// Replacement of the sniper kit's character status (outside code): the bodies it leaves on death.
using UnityEngine;

public class Status : MonoBehaviour
{
	public GameObject[] deadbody;
}
