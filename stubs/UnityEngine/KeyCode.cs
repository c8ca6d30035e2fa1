// Stand-in of Unity's KeyCode (engine stand-in): the keys the scripts read.
namespace UnityEngine;

public enum KeyCode { Escape = 27, F = 102, F1 = 282, F2 = 283, F3 = 284, F4 = 285 }
