// Replacement of the ad networks' manager (outside code; a plain stand-in): no ad is shown, each
// request is printed.
using UnityEngine;

public static class AdsManager
{
	public static void ShowLeadboltInterstial() { MonoBehaviour.print("ad: Leadbolt interstitial"); }
	public static void ShowChartboostInterstitial() { MonoBehaviour.print("ad: Chartboost interstitial"); }
	public static void ShowHeyzapInterstitial() { MonoBehaviour.print("ad: Heyzap interstitial"); }
	public static void ShowAdmobInterstitial() { MonoBehaviour.print("ad: Admob interstitial"); }
	public static void ShowBanner() { MonoBehaviour.print("ad: show banner"); }
	public static void HideBanner() { MonoBehaviour.print("ad: hide banner"); }
}
