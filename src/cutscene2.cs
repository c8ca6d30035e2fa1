/*
 * Plays a three-shot failure cutscene. It removes the player objects, then points this object's
 * follow camera at p1, p2 and p3 in turn, four seconds apart. At twelve seconds it flags the
 * mission as failed, mutes three audio sources and shows ads.
 */
using UnityEngine;

public class cutscene2 : MonoBehaviour
{
	public GameObject Sniper1;
	public GameObject Sniper2;
	public GameObject Player1;
	public GameObject Player2;
	public GameObject fire1;
	public GameObject fire2;
	public GameObject music;
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	// Use this for initialization
	void Start ()
	{	
		if(Sniper1!=null)
		{
			Destroy(Sniper1.gameObject);
		}
		if(Sniper2!=null)
		{
			Destroy(Sniper2.gameObject);
		}
		if(Player1!=null)
		{
			Destroy(Player1.gameObject);
		}
		if(Player2!=null)
		{
			Destroy(Player2.gameObject);
		}
		p1.SetActive(true);
		// The follow component must sit on this same object, as each shot only swaps its target.
		this.gameObject.GetComponent<MimeVex.SecondayAngleSmoothFollow>().target=p1.transform;
		Invoke("ch1",4);
		Invoke("ch2",8);
		Invoke("ch3",12);
	}

	 void ch1()
	{
		p2.SetActive(true);
		this.gameObject.GetComponent<MimeVex.SecondayAngleSmoothFollow>().target=p2.transform;
	}

	void ch2()
	{
		p3.SetActive(true);
		this.gameObject.GetComponent<MimeVex.SecondayAngleSmoothFollow>().target=p3.transform;
	}
	
	void ch3()
	{
		LevelResultWindow.MissionFailed =true;
		fire1.GetComponent<AudioSource>().audio.mute=true;
		fire2.GetComponent<AudioSource>().audio.mute=true;
		music.GetComponent<AudioSource>().audio.mute=true;
		AdsManager.ShowChartboostInterstitial();
		AdsManager.ShowBanner();
	}

	void Update () {
	
	}
}
