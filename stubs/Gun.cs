// Replacement of the sniper kit's gun (outside code): only its zoom state, which ZoomController reads
// and sets.
using UnityEngine;

public class Gun : MonoBehaviour
{
	public bool Zooming;
	public int IndexZoom;
}
