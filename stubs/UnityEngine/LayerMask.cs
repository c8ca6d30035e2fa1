// Stand-in of Unity's LayerMask (engine stand-in): Unity's built-in layer numbers.
namespace UnityEngine;

public struct LayerMask
{
	public static int NameToLayer(string layerName) => layerName switch
	{
		"Default" => 0, "TransparentFX" => 1, "Ignore Raycast" => 2, "Water" => 4, "UI" => 5, _ => -1
	};
}
