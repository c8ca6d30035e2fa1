using UnityEngine;

/// <summary>
/// Level 3: the ad networks' test buttons, and the back key.
/// </summary>
public static class AdsScene
{
	public static void Create()
	{
		var ads = Build.Object("AdsExample", 0, 0, 0);
		ads.AddComponent<AdsExample>();
		ads.AddComponent<backbutton>();
	}
}
