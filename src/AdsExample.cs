/*
 * Draws a test column of full-width buttons with the immediate-mode GUI, each calling one static
 * AdsManager method to show an interstitial or to show or hide the banner.
 */
using UnityEngine;

public class AdsExample : MonoBehaviour
{
	private void OnGUI(){
		float margin = 100;
		if (GUI.Button (new Rect(0,margin,Screen.width,Screen.width/10f),"Leadbolt")) {
			AdsManager.ShowLeadboltInterstial ();
		}
		
		// Each button is a tenth of the screen width tall, with 10 pixels between buttons; at
		// width 800 the second button starts at 100 + 80 + 10 = 190.
		margin += (Screen.width / 10f) + 10;
		if (GUI.Button (new Rect(0,margin,Screen.width,Screen.width/10f),"Chartboost")) {
			AdsManager.ShowChartboostInterstitial ();
		}
		
		margin += (Screen.width / 10f) + 10;
		if (GUI.Button (new Rect(0,margin,Screen.width,Screen.width/10f),"Heyzapp")) {
			AdsManager.ShowHeyzapInterstitial ();
		}
		
		margin += (Screen.width / 10f) + 10;
		if (GUI.Button (new Rect(0,margin,Screen.width,Screen.width/10f),"Admob")) {
			AdsManager.ShowAdmobInterstitial ();
		}
	 
		margin += (Screen.width / 10f) + 10;
        if (GUI.Button(new Rect(0, margin, Screen.width, Screen.width / 10f), "Show Banner"))
        {
            AdsManager.ShowBanner();
        }

		margin += (Screen.width / 10f) + 10;
        if (GUI.Button(new Rect(0, margin, Screen.width, Screen.width / 10f), "Hide Banner"))
        {
            AdsManager.HideBanner();
        }
	}
}
