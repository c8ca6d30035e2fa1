// Stand-in of Unity's CharacterController (engine stand-in): a collider that the player's scripts
// move by its transform.
namespace UnityEngine;

public class CharacterController : Collider { }
