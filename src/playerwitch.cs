/*
 * Manages four switchable characters, two snipers and two players, each with an icon button and a
 * health bar. Update rescales the first active character's bar from its health out of 1500, swaps
 * the icon of any destroyed character to the dead texture, and reacts to F1 to F4. OnGUI draws the
 * four icon buttons. A key or a click activates that character and deactivates the other three.
 * Switching happens only while the target is inactive and an active object named AS_ActionCamera
 * has its Camera disabled.
 */
using UnityEngine;
public class playerwitch : MonoBehaviour {
	public GameObject sniper1;
	public GameObject sniper2;
	public GameObject player1;
	public GameObject Player2;
	public Texture Sniper1Icon;
	private float Sniper1BarHeight;
	public Texture Health;
	public Texture Sniper2Icon;
	public float Sniper2BarHeight;
	public Texture Player1Icon;
	public float Player1BarHeight;
	
	public Texture Player2Icon;
	public float Player2BarHeight;
	
	public Texture dead;
	
	void Start ()
	{
		// A full bar is 7% of screen width, so on a 1000-pixel-wide screen each bar starts at 70
		// pixels.
		Sniper1BarHeight=Screen.width * .07f;
		Sniper2BarHeight=Screen.width * .07f;
		Player1BarHeight=Screen.width * .07f;
		Player2BarHeight=Screen.width * .07f;
	}
	
	void Update ()
	{
		
	
	
		// Only the first matching branch runs, in the order sniper1, sniper2, player1, Player2, so
		// one bar is updated per frame. Once a bar goes negative, its branch is skipped and the
		// check moves on to the next character.
		if(sniper1  && sniper1.activeInHierarchy && Sniper1BarHeight >=0)
		{
			// With a 1000-pixel-wide screen and Health 750, the bar is 70 * 750/1500 = 35 pixels.
			Sniper1BarHeight=Screen.width * .07f*(sniper1.GetComponent<Sniper_Health>().Health/1500f);
		}
		else if(sniper2 && sniper2.activeInHierarchy && Sniper2BarHeight >=0)
		{
			Sniper2BarHeight=Screen.width * .07f*(sniper2.GetComponent<Sniper_Health>().Health/1500f);
		}
		else if(player1 && player1.activeInHierarchy && Player1BarHeight >=0)
		{
			Player1BarHeight=Screen.width * .07f*(player1.GetComponent<Player2_Health>().P_Health/1500f);
		}
		else if(Player2 && Player2.activeInHierarchy && Player2BarHeight >=0)
		{
			Player2BarHeight=Screen.width * .07f*(Player2.GetComponent<Player2_Health>().P_Health/1500f);
		}
	
		
		// Unity's equality reports destroyed objects as null, so a destroyed character's icon
		// becomes the dead texture and is never switched back here.
		if (sniper1 == null)
		{
		Sniper1Icon=dead;
			
		}
		if (sniper2 == null)
		{
			Sniper2Icon=dead;
		
		}
		if (player1 == null)
		{
			Player1Icon=dead;
			
		}
		if (Player2 == null)
		{
			Player2Icon=dead;
			
		}
		
	
		
		{
		 // F1 selects sniper1. GameObject.Find returns only active objects, so without an active
		 // AS_ActionCamera no key switching happens.
		 if(sniper1!=null && Input.GetKeyDown(KeyCode.F1) && !sniper1.activeInHierarchy && GameObject.Find("AS_ActionCamera") && !GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled)
		{
		 	// The other characters are deactivated first, which leaves only the chosen one active.
		 	// Null ones are skipped.
		 	if(sniper2 != null)
			{
			sniper2.SetActive(false);
		 	}
			if(player1 != null)
			{
			player1.SetActive(false);
			}
			if(Player2 != null)
			{	
			Player2.SetActive(false);
			}
		 	sniper1.SetActive(true);
		}			
		
		else if(sniper2 != null && Input.GetKeyDown(KeyCode.F2) && !sniper2.activeInHierarchy  && GameObject.Find("AS_ActionCamera") && !GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled)
		{
		 	if(sniper1 != null)
			{
			sniper1.SetActive(false);
		 	}
			if(player1 != null)
			{
			player1.SetActive(false);
			}
			if(Player2 != null)
			{	
			Player2.SetActive(false);
			}
		 	sniper2.SetActive(true);
		}			
		
		else if(player1!=null && Input.GetKeyDown(KeyCode.F3) && !player1.activeInHierarchy  && GameObject.Find("AS_ActionCamera") && !GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled)
		{
			if(sniper1 != null)
			{
			sniper1.SetActive(false);
		 	}
			if(Player2 != null)
			{	
			Player2.SetActive(false);
			}
			if(sniper2 != null)
			{
			sniper2.SetActive(false);
		 	}
		 	player1.SetActive(true);
		}
		
		else if(Player2!=null && Input.GetKeyDown(KeyCode.F4) && !Player2.activeInHierarchy  && GameObject.Find("AS_ActionCamera") && !GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled)
		{
			if(sniper1 != null)
			{
			sniper1.SetActive(false);
		 	}
			if(sniper2 != null)
			{
			sniper2.SetActive(false);
		 	}
			if(player1 != null)
			{
			player1.SetActive(false);
			}
			Player2.SetActive(true);
		}
		
		}
	}
	
	void OnGUI()
	{
		// GUI.Button is the first operand, so the button is drawn on every pass and the other
		// conditions are checked only after a click.
		if(GUI.Button(new Rect(Screen.width*.05f,Screen.height*.03f,Screen.width*.1f,Screen.width*.1f), Sniper1Icon, GUIStyle.none) && sniper1!=null && !sniper1.activeInHierarchy && GameObject.Find("AS_ActionCamera") && !GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled)
		{
		 if(sniper2 != null)
			{
			sniper2.SetActive(false);
		 	}
			if(player1 != null)
			{
			player1.SetActive(false);
			}
			if(Player2 != null)
			{	
			Player2.SetActive(false);
			}
		 	sniper1.SetActive(true);
			 }
		// The bar sits 0.085 of screen width to the right of its icon's left edge. Its height, not
		// its width, shows the health value.
		GUI.DrawTexture(new Rect(Screen.width * .135f,Screen.height * .0395f,Screen.width * .01f,Sniper1BarHeight), Health);
		
		
		
		if(GUI.Button(new Rect(Screen.width*.175f,Screen.height*.03f,Screen.width*.1f,Screen.width*.1f), Sniper2Icon, GUIStyle.none) && sniper2 != null && !sniper2.activeInHierarchy && GameObject.Find("AS_ActionCamera") && !GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled)
		{
		 	if(sniper1 != null)
			{
			sniper1.SetActive(false);
		 	}
			if(player1 != null)
			{
			player1.SetActive(false);
			}
			if(Player2 != null)
			{	
			Player2.SetActive(false);
			}
		 	sniper2.SetActive(true);
			}
		GUI.DrawTexture(new Rect(Screen.width * .26f,Screen.height * .0395f,Screen.width * .01f,Sniper2BarHeight), Health);
		
		
		if(GUI.Button(new Rect(Screen.width*.3f,Screen.height*.03f,Screen.width*.1f,Screen.width*.1f), Player1Icon, GUIStyle.none) && player1!=null && !player1.activeInHierarchy && GameObject.Find("AS_ActionCamera") && !GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled)
		{
		 	if(sniper1 != null)
			{
			sniper1.SetActive(false);
		 	}
			if(Player2 != null)
			{	
			Player2.SetActive(false);
			}
			if(sniper2 != null)
			{
			sniper2.SetActive(false);
		 	}
		 	player1.SetActive(true);
			 }
		GUI.DrawTexture(new Rect(Screen.width * .385f,Screen.height * .0395f,Screen.width * .01f,Player1BarHeight), Health);
	
		
		if(GUI.Button(new Rect(Screen.width*.425f,Screen.height*.03f,Screen.width*.1f,Screen.width*.1f), Player2Icon, GUIStyle.none) && Player2!=null && !Player2.activeInHierarchy && GameObject.Find("AS_ActionCamera") && !GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled)
		{
		 	if(sniper1 != null)
			{
			sniper1.SetActive(false);
		 	}
			if(sniper2 != null)
			{
			sniper2.SetActive(false);
		 	}
			if(player1 != null)
			{
			player1.SetActive(false);
			}
			Player2.SetActive(true);
			 }
		
		  // This slot uses the same layout as the others, shifted right by 0.125 of screen width
		  // per slot.
		  GUI.DrawTexture(new Rect(Screen.width * .51f,Screen.height * .0395f,Screen.width * .01f,Player2BarHeight), Health);
		
	}
}
