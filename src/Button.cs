/*
 * Draws a GUITexture button whose size and place come from a rect on a design-resolution screen,
 * and runs a chosen action when it is clicked. Start sets the size at once. Update, which
 * OnRenderObject also calls in the Windows editor, eases the size toward its target, reapplies
 * currentTexture and recentres the button. OnMouseDown and OnMouseUp set the texture, tint and
 * scaling that Update reads. OnMouseUpAsButton then dispatches on action, and a PauseGame button
 * hides itself while time is stopped.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode()]
public class Button : MonoBehaviour {

    /// <summary>
    /// Chooses what OnMouseUpAsButton does; CallFuntion, PauseGame and ResumeGame use
    /// SceneNameOrURL as the message name sent to ClassReference.
    /// </summary>
    public enum ButtonActions { OpenURL, LoadScene, PauseGame, ResumeGame, CallFuntion, None }

	public float designWidth		= 960;
	public float designHeight		= 640;

	public Texture	normalTexture;
	public Texture	hoveTexture;
	private Texture currentTexture;

	public bool		dakenOnSelection= true;
	public bool		scaleUpOnSelection= true;
	public float	scaleFactor		= 0.1f;

	public ButtonActions action 	= ButtonActions.None;
	public bool 	alterTimeScale	= true;

	public Rect		dimensions;
	private Rect	scaledDimensions;
	/// <summary>
	/// Is 0 at rest and scaleFactor while pressed; Update eases the size toward (1 + scaling) times
	/// the base size.
	/// </summary>
	private float 	scaling 		= 0;

	public GameObject ClassReference;
	public string	SceneNameOrURL;
	public bool 	doAdditionalWork;

	void Start () 
	{
		// assign its normal texture to this button.
		currentTexture = normalTexture;

		// hide the button
		transform.localScale = Vector3.zero;
		transform.hideFlags	 = HideFlags.NotEditable;
		guiTexture.hideFlags = HideFlags.NotEditable;

		// assign the texture to the gui fragment
		guiTexture.texture   = currentTexture;

		// calculate the rect it needs to occupy
		if (designWidth > designHeight)
		{
			// The factors reduce to width * Screen.height / designHeight, so a landscape design
			// follows screen height: 96 wide at 960x640, shown on 1920x1080, gives 96 * 1080 / 640
			// = 162.
			scaledDimensions.width  = dimensions.width 	* designWidth/Screen.width 
										* Screen.height/designHeight
										* Screen.width/designWidth
										* (1 + scaling);

			scaledDimensions.height = dimensions.height * designWidth/Screen.width 
										* Screen.height/designHeight
										* Screen.width/designWidth
										* (1 + scaling);
		}
		else
		{
			// These reduce to width * Screen.width / designWidth, so a portrait design follows
			// screen width.
			scaledDimensions.width  = dimensions.width * designHeight/Screen.height
										* Screen.width/designWidth
										* Screen.height/designHeight
										* (1 + scaling);

			scaledDimensions.height = dimensions.height * designHeight/Screen.height
										* Screen.width/designWidth
										* Screen.height/designHeight
										* (1 + scaling);
		}

		// A negative half-size inset centres the texture on the transform, which is placed at the
		// rect's centre in viewport units: (0, 0, 96, 64) gives (0.05, 0.05).
		scaledDimensions.x  	= - scaledDimensions.width/2;
		scaledDimensions.y  	= - scaledDimensions.height/2;

		guiTexture.pixelInset 	= scaledDimensions;

		// set objects final position 
		transform.position = new Vector3( 	dimensions.x/designWidth + dimensions.width/2/designWidth, 
											dimensions.y/designHeight + dimensions.height/2/designHeight, 
											transform.position.z);
	}

	void OnRenderObject ()
	{
		// On the Windows editor this runs Update during rendering as well, so each render advances
		// the easing one more step.
		if (Application.platform == RuntimePlatform.WindowsEditor)
			Update();
	}

	void Update () 
	{
		guiTexture.texture   = currentTexture;

		// calculate the rect it needs to occupy
		if (designWidth > designHeight)
		{
			// Lerp clamps 20 * deltaTime to 1: at 60 fps each frame closes about a third of the
			// gap, and at 20 fps or slower the size snaps to the target.
			scaledDimensions.width  = Mathf.Lerp(scaledDimensions.width,
												 dimensions.width 	* designWidth/Screen.width 
													* Screen.height/designHeight
													* Screen.width/designWidth
													* (1 + scaling),
												 20*Time.deltaTime);

			scaledDimensions.height = Mathf.Lerp(scaledDimensions.height,
												 dimensions.height * designWidth/Screen.width 
													* Screen.height/designHeight
													* Screen.width/designWidth
													* (1 + scaling),
												 20*Time.deltaTime);
		}
		else
		{
			scaledDimensions.width  = Mathf.Lerp(scaledDimensions.width,
												 dimensions.width * designHeight/Screen.height
													* Screen.width/designWidth
													* Screen.height/designHeight
													* (1 + scaling),
												 20*Time.deltaTime);

			scaledDimensions.height = Mathf.Lerp(scaledDimensions.height,
												 dimensions.height * designHeight/Screen.height
													* Screen.width/designWidth
													* Screen.height/designHeight
													* (1 + scaling),
												 20*Time.deltaTime);
		}

		scaledDimensions.x  	= - scaledDimensions.width/2;
		scaledDimensions.y  	= - scaledDimensions.height/2;

		guiTexture.pixelInset 	= scaledDimensions;

		// set objects final position 
		transform.position = new Vector3( 	dimensions.x/designWidth + dimensions.width/2/designWidth, 
											dimensions.y/designHeight + dimensions.height/2/designHeight, 
											transform.position.z);

		// do resume action in update	
		if (action == ButtonActions.PauseGame)
		{
			// These are exact compares: the button hides at timeScale 0 and comes back only at
			// exactly 1, while any other scale keeps its state.
			if (Time.timeScale == 0 && guiTexture.enabled)
			{
				guiTexture.enabled = false;
			}
			else if (Time.timeScale == 1 && !guiTexture.enabled)
			{
				guiTexture.enabled = true;
			}
		}
	}

	void OnMouseDown()
	{
		// exit function if it didn't hit the button
		if (!guiTexture.HitTest(Input.mousePosition))
			return;

		// draken button color if required
		if (hoveTexture)
		{
			currentTexture = hoveTexture;
		}

		if (dakenOnSelection)
		{
			// This is one Lerp step per press from the current red toward this grey, not an
			// animation, and alpha is set to 0.5.
			float temp = Mathf.Lerp(guiTexture.color.r, 0.2784314f-0.0039216f, 40*Time.deltaTime);
			guiTexture.color = new Color(temp, temp, temp, 0.5f); 
		}

		if (scaleUpOnSelection)
		{
			scaling = scaleFactor;
		}
	}

	void OnMouseUpAsButton()
	{
		switch (action)
		{
			default:
				break;
			case ButtonActions.LoadScene:
				Application.LoadLevel(SceneNameOrURL);
				break;
			case ButtonActions.OpenURL:
				Application.OpenURL(SceneNameOrURL);
				break;
			case ButtonActions.CallFuntion:
				ClassReference.SendMessage(SceneNameOrURL);
				break;
			case ButtonActions.PauseGame:
				// The message goes out before timeScale changes, so the receiver still sees the
				// old scale; ClassReference must be set whenever doAdditionalWork is.
				if (doAdditionalWork)
					ClassReference.SendMessage(SceneNameOrURL);
				if (alterTimeScale)
					Time.timeScale	= 0;
				break;
			case ButtonActions.ResumeGame:
				if (doAdditionalWork)
					ClassReference.SendMessage(SceneNameOrURL);
				if (alterTimeScale)
					Time.timeScale	= 1;
				break;
			case ButtonActions.None:
				break;
		}
	}

	/// <summary>
	/// There is no hit test here, so any release restores the normal texture, steps the tint toward
	/// 0.5 and clears scaling.
	/// </summary>
	void OnMouseUp()
	{
		// draken button color if required
		if (hoveTexture)
		{
			currentTexture = normalTexture;
		}
		
		if (dakenOnSelection)
		{
			float temp = Mathf.Lerp(guiTexture.color.r, 0.5f, 40*Time.deltaTime);
			guiTexture.color = new Color(temp, temp, temp, 0.5f); 
		}

		if (scaleUpOnSelection)
		{
			scaling = 0;
		}
	}
}
