// Stand-in of Unity's ExecuteInEditMode attribute (engine stand-in).
using System;

namespace UnityEngine;

public sealed class ExecuteInEditMode : Attribute { }
