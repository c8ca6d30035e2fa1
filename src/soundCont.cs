using UnityEngine;

public class soundCont : MonoBehaviour {
	void Awake ()
	{
		// Menu music plays only when the menu sound flag is on and the mission has not failed,
		// checked once at wake.
		if(MainMenu.soundbool==true && LevelResultWindow.MissionFailed==false)
		
		{
		audio.Play();		
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
