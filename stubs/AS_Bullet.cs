// Replacement of the sniper kit's bullet (outside code): the kit moves it; here it marks the object
// that the action presets are told about.
using UnityEngine;

public class AS_Bullet : MonoBehaviour { }
