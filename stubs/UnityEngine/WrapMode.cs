// Stand-in of Unity's WrapMode (engine stand-in).
namespace UnityEngine;

public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
