// Replacement of Unity's mobile first-person control (standard asset; a plain stand-in): the
// soldier's scripts only switch it on.
using UnityEngine;

public class FirstPersonControl : MonoBehaviour { }
