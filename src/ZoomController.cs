/*
 * Draws a vertical zoom slider while the gun is zooming and the action camera's Camera is off, and
 * maps the slider value to one of four zoom steps on the Gun.
 */
using UnityEngine;

public class ZoomController : MonoBehaviour
{
    public float vSliderValue;
    public Gun zoom;
    public GUISkin SkinStyle;
    // Use this for initialization
    void Start()
    {
        vSliderValue = 0f;
    }
    /// <summary>
    /// Disables the gun on enable, and the next OnGUI call enables it again.
    /// </summary>
    void OnEnable()
    {
        if (zoom)
        {
            zoom.enabled=false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        

    }
    void OnGUI()
    {
        GUI.skin = SkinStyle;
        if (zoom.Zooming == true && GameObject.Find("AS_ActionCamera") && GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled == false)
        {
            // The slider runs from 4 at the top to 0 at the bottom. It sits on the left edge, from
            // 55% down to 95% of the screen height, so a value of 2.5 gives step 2.
            vSliderValue = GUI.VerticalSlider(new Rect(Screen.width * 0.01f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.height * 0.4f), vSliderValue, 4.0f, 0.0f);

            if (vSliderValue >= 0 && vSliderValue <1)
            {
               zoom.IndexZoom = 0;
            }
            
            if (vSliderValue >= 1 && vSliderValue < 2)
            {
			zoom.IndexZoom = 1;
            }
            
            if (vSliderValue >= 2 && vSliderValue < 3)
            {
                 zoom.IndexZoom = 2;
            }

            // The top band includes the slider's top, exactly 4.
            if (vSliderValue >= 3 && vSliderValue <= 4)
            {
               zoom.IndexZoom = 3;
            }
        }
        zoom.enabled=true;
    }
}
