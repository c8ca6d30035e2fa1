// Stand-in of Unity's Behaviour (engine stand-in): enabling an active behaviour calls OnEnable.
namespace UnityEngine;

public class Behaviour : Component
{
	bool isEnabled = true;
	public bool enabled
	{
		get => isEnabled;
		set
		{
			bool wake = value && !isEnabled && gameObject != null && gameObject.activeInHierarchy;
			isEnabled = value;
			if (wake && this is MonoBehaviour m && m.awoken)
				Host.Call(m, "OnEnable");
		}
	}
}
