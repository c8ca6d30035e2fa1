// Stand-in of Unity's HideFlags (engine stand-in).
namespace UnityEngine;

public enum HideFlags { None = 0, NotEditable = 8 }
