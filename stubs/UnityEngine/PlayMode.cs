// Stand-in of Unity's PlayMode (engine stand-in).
namespace UnityEngine;

public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
