/*
 * Decides a level's outcome each frame and draws the matching result window. Success is declared
 * once two or fewer objects tagged Enemy remain and no failure is set. PlayerDown and Blast are
 * static counters raised from outside, and reaching their limits switches on a cutscene camera.
 * OnGUI then shows the success or failure texture with replay and menu buttons. All the flags are
 * static, so Start clears them on each scene load; otherwise they would keep the previous round's
 * values.
 */
using UnityEngine;

public class LevelResultWindow : MonoBehaviour
{
        public static bool MissionSucceeded = false;
        public static bool MissionFailed;
        public Texture missionFail;
        public Texture replay;
        public Texture  menu;
        public Texture missionSuc;
        public static int PlayerDown;
        public static int Blast;
        public GameObject fire1, fire2;
        public GameObject music;
        public GameObject CutsceneCamera;
        public bool  AdShownOnce = true;
        public bool  cutchek = false;
        void Start ()
        {
                AdsManager.HideBanner ();
                PlayerDown = 0;
                Blast = 0;
                LevelResultWindow.MissionSucceeded = false;
                LevelResultWindow.MissionFailed = false;
        }
        void Update ()
        {
                // Checked every frame, so MissionSucceeded is set again on every qualifying frame.
                // The failure test keeps a win from overriding a loss that is already shown.
                if (GameObject.FindGameObjectsWithTag ("Enemy").Length <= 2 && !(LevelResultWindow.MissionFailed)) {
                        LevelResultWindow.MissionSucceeded = true;
                        // AdShownOnce starts true and is cleared below, so the muting and the ads
                        // run on the first successful frame only.
                        if (this.AdShownOnce) {
                                this.fire1.GetComponent < AudioSource > ().audio.mute = true;
                                this.fire2.GetComponent < AudioSource > ().audio.mute = true;
                                this.music.GetComponent < AudioSource > ().audio.mute = true;
                                AdsManager.ShowLeadboltInterstial ();
                                AdsManager.ShowBanner ();
                                this.AdShownOnce = false;
                        }
                }
			
                // Two player downs or three blasts trigger the cutscene. cutchek makes it fire
                // once, and no cutscene starts after a win.
                if (LevelResultWindow.PlayerDown >= 2 || LevelResultWindow.Blast >= 3) {
						
                        if (!this.cutchek && !(LevelResultWindow.MissionSucceeded)) {
                                this.cutsc ();
                                this.cutchek = true;
                        }
                }

        }
        void OnGUI ()
        {
                // Success takes priority if both flags are set. The window height is 0.657 of the
                // width, not of the screen height: on a 1000x600 screen the window sits at
                // (225,120) and is 550 by about 361 pixels.
                if (LevelResultWindow.MissionSucceeded) {
                        GUI.Window (2, new Rect (Screen.width * 0.225f, Screen.height * 0.2f, Screen.width * 0.55f, Screen.width * 0.55f * 0.657f), new GUI.WindowFunction (this.dorec), string.Empty);
                } else {
                        if (LevelResultWindow.MissionFailed) {
                                GUI.Window (1, new Rect (Screen.width * 0.225f, Screen.height * 0.2f, Screen.width * 0.55f, Screen.width * 0.55f * 0.657f), new GUI.WindowFunction (this.dorec1), string.Empty);
                        }
                }
        }
        void dorec (int windowID)
        {
                GUI.DrawTexture (new Rect (0, 0, Screen.width * 0.55f, Screen.width * 0.55f * 0.657f), this.missionSuc);
                // Button rects are relative to the window. On a 1000x600 screen, replay is a
                // 125-pixel square at (110,210) and menu is at (325,210).
                if (GUI.Button (new Rect (Screen.width * 0.11f, Screen.height * 0.35f, Screen.width * 0.125f, Screen.width * 0.125f), this.replay, string.Empty)) {
                        print ("replay");
                        // Reloads the current scene. MissionSucceeded is left set here and is
                        // cleared by Start in the new scene.
                        Application.LoadLevel (Application.loadedLevel);
                }
                if (GUI.Button (new Rect (Screen.width * 0.325f, Screen.height * 0.35f, Screen.width * 0.125f, Screen.width * 0.125f), this.menu, string.Empty)) {
                        Application.LoadLevel (0);
                        print ("menu");
                }
        }
        void dorec1 (int windowID)
        {
                GUI.DrawTexture (new Rect (0, 0, Screen.width * 0.55f, Screen.width * 0.55f * 0.657f), this.missionFail);
                if (GUI.Button (new Rect (Screen.width * 0.11f, Screen.height * 0.35f, Screen.width * 0.125f, Screen.width * 0.125f), this.replay, string.Empty)) {
                        print ("replay");
                        // Cleared before the load: soundCont reads it at Awake, before Start
                        // resets it.
                        LevelResultWindow.MissionFailed = false;
                        Application.LoadLevel (Application.loadedLevel);
                }
                if (GUI.Button (new Rect (Screen.width * 0.325f, Screen.height * 0.35f, Screen.width * 0.125f, Screen.width * 0.125f), this.menu, string.Empty)) {
                        LevelResultWindow.MissionFailed = false;
                        Application.LoadLevel (0);
                        print ("menu");
                }
        }
        void cutsc ()
        {
                this.CutsceneCamera.SetActive (true);
        }
}
