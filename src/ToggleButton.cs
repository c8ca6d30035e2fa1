using UnityEngine;

[RequireComponent(typeof(GUITexture))]
[ExecuteInEditMode()]
public class ToggleButton : MonoBehaviour {

	// will always start its death dance with this design width and height
	public float designWidth		= 960;
	/// <summary>
	/// Dimensions are in this design space. Size scales by both screen ratios, like Button2.
	/// </summary>
	public float designHeight		= 640;

	// texture to be used when the button is in its off state.
	public Texture	normalTexture;
	// texture to be used when the button is in its on state.
	public Texture	toggeledTexture;
	// is useful to know which texture needs to activate.
	private Texture currentTexture;

	// should the button darken when selected
	public bool		dakenOnSelection 	= true;
	// should the burron scale up if selected
	public bool		scaleUpOnSelection 	= true;
	// how much should the button scale up if permitted
	public float	scaleFactor			= 0.1f;

	// how much is the button currently scaled up
	private float 	scaling 			= 0;
	// where should the button be on screen?
	public Rect		dimensions;
	// a scaled copy of the dimension according to the current viewport
	private Rect	scaledDimensions;
	// was it on or off the last frame?
	private bool	toggled;

	/// <summary>
	/// The toggle state is owned by ClassReference. This button only mirrors it through the getter
	/// and setter messages.
	/// </summary>
	public GameObject 	ClassReference;
	public string		SetterMethod		= null;
	public string		GetterMethod		= null;

	void Start () 
	{
		// assign its texture to the default state
		currentTexture = normalTexture;

		// hide the button
		transform.localScale = Vector3.zero;
		transform.hideFlags	 = HideFlags.NotEditable;
		guiTexture.hideFlags = HideFlags.NotEditable;

		// assign the texture to the gui fragment
		guiTexture.texture   = currentTexture;

		// calculate the rect it needs to occupy
		scaledDimensions.width  = dimensions.width * Screen.height/designHeight
										* Screen.width/designWidth
										* (1 + scaling);

		// Screen 1920 x 1280 with design 960 x 640 gives a factor of 2 × 2 = 4.
		scaledDimensions.height = dimensions.height * Screen.height/designHeight
										* Screen.width/designWidth
										* (1 + scaling);

		scaledDimensions.x  	= - scaledDimensions.width/2;
		scaledDimensions.y  	= - scaledDimensions.height/2;

		guiTexture.pixelInset 	= scaledDimensions;

		// set objects final position 
		transform.position = new Vector3( 	dimensions.x/designWidth + dimensions.width/2/designWidth, 
											dimensions.y/designHeight + dimensions.height/2/designHeight, 
											transform.position.z);

		// should we call it for the first time
		if (ClassReference != null && GetterMethod != null)
		{
			// The getter receives this gameObject so it can reply with SetToggeled. Until it
			// replies, toggled stays false.
			ClassReference.SendMessage(GetterMethod, gameObject);
		}
	}

	void SetToggeled (bool t)
	{
		// Called back by the getter's receiver to report the current state.
		toggled = t;
	}

	void OnRenderObject ()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
			Update();
	}

	void Update () 
	{
		// should we call the class
		if (ClassReference != null && GetterMethod != null)
		{
			// Polls the owner every frame, so a change made elsewhere shows up on the next frame.
			ClassReference.SendMessage(GetterMethod, gameObject);
		}

		// The on texture wins whenever toggled is true. Otherwise the normal texture is shown.
		guiTexture.texture   = toggled ? toggeledTexture : currentTexture;

		// calculate the rect it needs to occupy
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

		scaledDimensions.x  	= - scaledDimensions.width/2;
		scaledDimensions.y  	= - scaledDimensions.height/2;

		guiTexture.pixelInset 	= scaledDimensions;

		// set objects final position 
		transform.position = new Vector3( 	dimensions.x/designWidth + dimensions.width/2/designWidth, 
											dimensions.y/designHeight + dimensions.height/2/designHeight, 
											transform.position.z);
	}

	void OnMouseDown()
	{
		// exit function if it didn't hit the button
		if (!guiTexture.HitTest(Input.mousePosition))
			return;

		if (dakenOnSelection)
		{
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
		if (ClassReference != null && SetterMethod != null)
		{
			// Sends the inverse of the last reported state. The display changes only after the
			// getter reports the new value.
			ClassReference.SendMessage(SetterMethod, !toggled);
		}
	}

	void OnMouseUp()
	{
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
