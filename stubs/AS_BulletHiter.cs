// Replacement of the sniper kit's bullet target (outside code): it marks an object a kit bullet can
// hit.
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour { }
