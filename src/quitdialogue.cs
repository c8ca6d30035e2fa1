/*
 * Toggles the quit dialog, its buttons and its backdrop on Escape, unless an object named Help
 * exists. The static Quit flag records whether the dialog is open and is reset in Start; MainMenu
 * reads it to ignore presses.
 */
using UnityEngine;

public class quitdialogue : MonoBehaviour {

	public GameObject dialogue;
	public GameObject yes;
	public GameObject NoButton;
	public GameObject DialogBackdrop;
	public static bool Quit = false;
	void Start ()
	{
		Quit = false;
	}
	
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape) && GameObject.Find("Help")==null) 
		{
			print("2");
			if(Quit==false)
			{
				dialogue.SetActive(true);
				yes.SetActive(true);
				NoButton.SetActive(true);
				DialogBackdrop.SetActive(true);
				Quit = !Quit;
			}
			else
			{
				
				dialogue.SetActive(false);
				yes.SetActive(false);
				NoButton.SetActive(false);
				DialogBackdrop.SetActive(false);
				Quit = !Quit;
			}
		}
	}
}
