/*
 * Draws a GUITexture button from a rect on a design-resolution screen and runs a chosen action on
 * click. Start sizes it at once. Update, which OnRenderObject also calls in the Windows editor,
 * eases the size toward a target that scales with both screen dimensions, reapplies currentTexture
 * and recentres the button. Press and release set the texture, tint and scaling that Update reads.
 * OnMouseUpAsButton dispatches on action, and a PauseGame button hides while time is stopped.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode()]
public class Button2 : MonoBehaviour {

    /// <summary>
    /// Picks the branch taken in OnMouseUpAsButton; the message-based actions send SceneNameOrURL
    /// as a method name to ClassReference.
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
	/// Is 0 at rest and scaleFactor while pressed, and multiplies the eased target size by (1 +
	/// scaling).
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
			// Both screen ratios multiply here: 96 wide at 960x640, shown on 1920x1080, gives 96 *
			// 1080 / 640 * 1920 / 960 = 324. The else branch uses the same factors in another
			// order, so the orientation test changes only float rounding.
			scaledDimensions.width  = dimensions.width * Screen.height/designHeight
										* Screen.width/designWidth
										* (1 + scaling);

			scaledDimensions.height = dimensions.height * Screen.height/designHeight
										* Screen.width/designWidth
										* (1 + scaling);
		}
		else
		{
			scaledDimensions.width  = dimensions.width * Screen.width/designWidth
										* Screen.height/designHeight
										* (1 + scaling);

			scaledDimensions.height = dimensions.height * Screen.width/designWidth
										* Screen.height/designHeight
										* (1 + scaling);
		}

		// A negative half-size inset centres the texture on the transform, which sits at the
		// rect's centre in viewport units, e.g. (0.05, 0.05) for (0, 0, 96, 64).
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
		// On the Windows editor, rendering also drives Update, so the easing steps once more per
		// render.
		if (Application.platform == RuntimePlatform.WindowsEditor)
			Update();
	}

	void Update () 
	{
		guiTexture.texture   = currentTexture;

		// calculate the rect it needs to occupy
		if (designWidth > designHeight)
		{
			// Lerp clamps 20 * deltaTime to 1, so the size closes about a third of the gap per
			// frame at 60 fps and snaps at 20 fps or slower.
			scaledDimensions.width  = Mathf.Lerp(scaledDimensions.width,
												 dimensions.width * Screen.height/designHeight
													* Screen.width/designWidth
													* (1 + scaling),
												 20*Time.deltaTime);

			scaledDimensions.height = Mathf.Lerp(scaledDimensions.height,
												 dimensions.height * Screen.height/designHeight
													* Screen.width/designWidth
													* (1 + scaling),
												 20*Time.deltaTime);
		}
		else
		{
			scaledDimensions.width  = Mathf.Lerp(scaledDimensions.width,
												 dimensions.width * Screen.width/designWidth
													* Screen.height/designHeight
													* (1 + scaling),
												 20*Time.deltaTime);

			scaledDimensions.height = Mathf.Lerp(scaledDimensions.height,
												 dimensions.height * Screen.width/designWidth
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
			// The float compares are exact: the button hides at timeScale 0, reappears only at 1,
			// and keeps its state otherwise.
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
			// One Lerp step per press from the current red toward this grey, not an animation;
			// alpha becomes 0.5.
			float temp = Mathf.Lerp(guiTexture.color.r, 0.2784314f-0.0039216f, 40*Time.deltaTime);
			guiTexture.color = new Color(temp, temp, temp, 0.5f); 
		}

		if (scaleUpOnSelection)
		{
			// With the default 0.1, Update then eases the 324-wide button toward 356.4.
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
				// ClassReference must be assigned when doAdditionalWork is set, and its message
				// runs before timeScale changes.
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
	/// Runs without a hit test, so every release resets texture, tint and scaling.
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
