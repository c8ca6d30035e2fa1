using UnityEngine;

public class MenuAds : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// An interstitial and a banner are shown each time this scene starts.
		AdsManager.ShowAdmobInterstitial();
		AdsManager.ShowBanner();
	}
	
	// Update is called once per frame
	void Update () {}
}
