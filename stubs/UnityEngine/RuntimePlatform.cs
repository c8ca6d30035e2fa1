// Stand-in of Unity's RuntimePlatform (engine stand-in).
namespace UnityEngine;

public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }
