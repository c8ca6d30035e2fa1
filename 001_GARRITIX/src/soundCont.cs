using UnityEngine;

public class soundCont : MonoBehaviour {
	void Awake ()
	{
		// Menu music plays only when the menu sound flag is on and gui.mfchk is false, checked
		// once at wake.
		if(menu.soundbool==true && gui.mfchk==false)
		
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
