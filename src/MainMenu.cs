/*
 * Drives the main menu buttons: the same script sits on each GUITexture button and chooses its
 * action from the GameObject's name when the mouse is released. Sound on/off is kept in static
 * fields so it survives scene loads, and Awake reapplies it to the SOUND button and the main
 * camera's audio. While quitdialogue.Quit is set, presses are ignored, so an open quit dialog
 * blocks the menu. Escape or the helpback button closes the help panel.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
        public string  objname;
        public Vector3  OriginalScale;
        /// <summary>
        /// Counts SOUND presses; an odd count means sound off and an even count means sound on.
        /// </summary>
        public static int soun = 0;
        public static bool soundbool = true;
        public Texture SoundOnTexture;
        public Texture  s_off;
        public GameObject Helpt;
        public GameObject  HelpBackButton;
        void Awake ()
        {
		
                if (MainMenu.soundbool == true) {
                        GameObject.Find ("SOUND").guiTexture.texture = this.SoundOnTexture;
                        GameObject.FindGameObjectWithTag ("MainCamera").audio.Play ();
                } else {
                        GameObject.Find ("SOUND").guiTexture.texture = this.s_off;
                }
        }
        void Start ()
        {
                // Turns the scale set in the editor into a pixel size. With localScale.x at 0.1 on
                // an 800-pixel-wide screen, f is 80 and the inset is a centred 80x80 square. The
                // scale is then zeroed so only the inset sizes the button.
                float f = base.transform.localScale.x * Screen.width;
                base.transform.localScale = Vector3.zero;
                base.guiTexture.pixelInset = new Rect (-f / 2, -f / 2, f, f);
                // Recorded after zeroing, so OriginalScale is the zero vector that OnMouseUp
                // restores.
                this.OriginalScale = base.gameObject.transform.localScale;
		
        }
        void Update ()
        {
                if (Input.GetKeyDown (KeyCode.Escape) && this.Helpt.activeInHierarchy) {
                        this.Helpt.SetActive (false);
                        this.HelpBackButton.SetActive (false);
                        quitdialogue.Quit = !quitdialogue.Quit;
                }
        }
        void OnMouseDown ()
        {
                if (!quitdialogue.Quit) {
                        // Grows the button slightly while it is held, as press feedback; OnMouseUp
                        // resets it.
                        base.gameObject.transform.localScale += new Vector3 (0.03f, 0.03f, 0);
                }
        }
        void OnMouseUp ()
        {
                if (!quitdialogue.Quit) {
                        this.objname = base.gameObject.name;
                        base.gameObject.transform.localScale = this.OriginalScale;
                        if (this.objname == "PLAY") {
                                this.StartLoadingIndicator ();			
                                // The activity spinner is started just before this blocking load
                                // call.
                                Application.LoadLevel (1);
                        } else {
                                if (this.objname == "SHARE") {
                                        SocialNetworks.ShareURL ("OperationBurningDusk", "https://play.google.com/store/apps/details?id=com.example.app");
					
                                } else {
                                        if (this.objname == "SOUND") {
                                                // The first press takes soun from 0 to 1 and turns
                                                // sound off; the second takes it to 2 and turns
                                                // sound back on. Both the camera audio and the
                                                // object tagged fire are stopped or started, and
                                                // soundbool carries the state to the next Awake.
                                                MainMenu.soun++;
                                                if (MainMenu.soun % 2 != 0) {
                                                        GameObject.FindGameObjectWithTag ("MainCamera").audio.Stop ();
                                                        GameObject.FindGameObjectWithTag ("fire").audio.Stop ();
                                                        base.gameObject.guiTexture.texture = this.s_off;
                                                        MainMenu.soundbool = false;
                                                } else {
                                                        if (MainMenu.soun % 2 == 0) {
                                                                GameObject.FindGameObjectWithTag ("MainCamera").audio.Play ();
                                                                GameObject.FindGameObjectWithTag ("fire").audio.Play ();
                                                                base.gameObject.guiTexture.texture = this.SoundOnTexture;
                                                                MainMenu.soundbool = true;
                                                        }
                                                }
                                        } else {
                                                if (this.objname == "HELP") {
                                                        if (!this.Helpt.activeInHierarchy) {
                                                                this.Helpt.SetActive (true);
                                                                this.HelpBackButton.SetActive (true);
                                                        }
                                                } else {
                                                        if (this.objname == "MORE") {
                                                                Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");
                                                        } else {
                                                                // Only the helpback name acts here; YES, NO and any
                                                                // other name fall through with no action.
                                                                if (!(this.objname == "YES") && !(this.objname == "NO") && this.objname == "helpback") {
                                                                        this.Helpt.SetActive (false);
                                                                        this.HelpBackButton.SetActive (false);
                                                                }
                                                        }
                                                }
                                        }
                                }
                        }
                }
        }
        public void StartLoadingIndicator ()
        {
                // Shows Android's large activity spinner before the level load.
                Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator ();
                new WaitForSeconds (0);
        }
}
