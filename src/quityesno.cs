/*
 * Makes objects named YES and NO act as buttons. A press enlarges the object, and release restores
 * its scale and then quits or hides the dialog.
 */
using UnityEngine;

public class quityesno : MonoBehaviour {
	
	public string objname;
	public Vector3 siz;
	
	void Start ()
	{
	siz=gameObject.transform.localScale;
	}
	
	void Update () 
	{
	
	}
	
	void OnMouseDown()
	{
	gameObject.transform.localScale+=new Vector3(.03f,.03f,0);
	}
	
	void OnMouseUp()
	{
		objname=gameObject.name;
		if(objname=="YES")
		{
			gameObject.transform.localScale=siz;
			
			Application.Quit();
		}
	
		else if(objname=="NO")
	{
		gameObject.transform.localScale=siz;
		GameObject.Find("QUITDIALOG").SetActive(false);
		GameObject.Find("QUITEXT").SetActive(false);
		GameObject.Find("YES").SetActive(false);
		gameObject.SetActive(false);
		
		// Flips the shared flag rather than setting it.
		quitdialogue.Quit=!quitdialogue.Quit;
	}
	}
}
