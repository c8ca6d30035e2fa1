// Stand-in of Unity's Coroutine handle (engine stand-in).
namespace UnityEngine;

public sealed class Coroutine { }
