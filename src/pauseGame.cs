/*
 * Pauses and resumes play through Escape or an on-screen button, and while paused draws a window
 * with resume, restart and menu buttons. Pausing mutes the fire1, fire2 and music sources,
 * deactivates the cached action camera object, shows an interstitial and a banner, and sets
 * Time.timeScale to 0. Resuming reverses each of these steps except the interstitial. Neither
 * input pauses once LevelResultWindow reports a result, or unless AS_ActionCamera exists with its
 * Camera disabled.
 */
using System;
using UnityEngine;

/// <summary>
/// Pause state lives in static isPaused and is mirrored in pausecontroller.DebugPaused. Every path
/// that changes one sets the other.
/// </summary>
[Serializable]
public class pauseGame : MonoBehaviour
{
    public Texture2D btnPause;
    public Texture2D btnResume;
    public Texture2D btnRestart;
    public Texture2D btnMenu;
    public Texture2D paused;
    [NonSerialized]
    public static bool isPaused;
    public GameObject act_cam;
    public GameObject fire1;
    public GameObject fire2;
    public GameObject music;

    public virtual void Start()
    {
        // The object is cached here because GameObject.Find only returns active objects. Once
        // pausing deactivates it, it can no longer be found by name, and resume needs this
        // reference to turn it back on.
        this.act_cam = GameObject.Find("AS_ActionCamera");
        pauseGame.isPaused = false;
    }

    public virtual void Update()
    {
        // Escape does nothing while a mission result (success or failure) is set.
        if (Input.GetKeyDown(KeyCode.Escape) && !LevelResultWindow.MissionSucceeded && !LevelResultWindow.MissionFailed)
        {
            // Escape toggles. This branch pauses, and the else branch resumes only if already
            // paused, so Escape while unpaused with the camera enabled or missing does nothing.
            if (!pauseGame.isPaused && GameObject.Find("AS_ActionCamera") && !GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled)
            {
                this.fire1.GetComponent<AudioSource>().audio.mute = true;
                this.fire2.GetComponent<AudioSource>().audio.mute = true;
                this.music.GetComponent<AudioSource>().audio.mute = true;
                pauseGame.isPaused = true;
                pausecontroller.DebugPaused = true;
                this.act_cam.active = false;
                AdsManager.ShowHeyzapInterstitial();
                AdsManager.ShowBanner();
                // With timeScale at 0, scaled time stops but Update and OnGUI keep running, so
                // Escape and the window buttons can still resume.
                Time.timeScale = 0.0F;
            }
            else
            {
                if (pauseGame.isPaused)
                {
                    this.fire1.GetComponent<AudioSource>().audio.mute = false;
                    this.fire2.GetComponent<AudioSource>().audio.mute = false;
                    this.music.GetComponent<AudioSource>().audio.mute = false;
                    pauseGame.isPaused = false;
                    pausecontroller.DebugPaused = false;
                    this.act_cam.active = true;
                    AdsManager.HideBanner();
                    Time.timeScale = 1.0F;
                }
            }
        }
    }

    public virtual void OnGUI()
    {
        // GUI.Button comes first in the condition, so the button is drawn on every pass even when
        // the later checks ignore a click.
        if (GUI.Button(new Rect(Screen.width * 0.93F, Screen.height * 0.0001F, Screen.width * 0.065F, Screen.width * 0.065F), this.btnPause, string.Empty) && !pauseGame.isPaused && !LevelResultWindow.MissionSucceeded && !LevelResultWindow.MissionFailed && GameObject.Find("AS_ActionCamera") && !GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled)
        {
            this.fire1.GetComponent<AudioSource>().audio.mute = true;
            this.fire2.GetComponent<AudioSource>().audio.mute = true;
            this.music.GetComponent<AudioSource>().audio.mute = true;
            pauseGame.isPaused = true;
            pausecontroller.DebugPaused = true;
            this.act_cam.active = false;
            AdsManager.ShowHeyzapInterstitial();
            AdsManager.ShowBanner();
            Time.timeScale = 0.0F;
        }
        if (pauseGame.isPaused)
        {
            // Window id 3 is 0.7 of the screen width wide and 0.657 of that high, the same
            // rectangle dorec fills with the paused texture.
            GUI.Window(3, new Rect(Screen.width * 0.15F, Screen.height * 0.1F, Screen.width * 0.7F, Screen.width * 0.7F * 0.657F), new GUI.WindowFunction(this.dorec), string.Empty);
        }

    }

    public virtual void dorec(int windowID)
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width * 0.7F, Screen.width * 0.7F * 0.657F), this.paused);
        // Button rectangles here are relative to the window, although their sizes and offsets are
        // fractions of the full screen.
        if (GUI.Button(new Rect(Screen.width * 0.12F, Screen.height * 0.45F, Screen.width * 0.125F, Screen.width * 0.125F), this.btnResume, string.Empty))
        {
            this.act_cam.active = true;
            this.fire1.GetComponent<AudioSource>().audio.mute = false;
            this.fire2.GetComponent<AudioSource>().audio.mute = false;
            this.music.GetComponent<AudioSource>().audio.mute = false;
            AdsManager.HideBanner();
            Time.timeScale = 1.0F;
            pauseGame.isPaused = false;
            pausecontroller.DebugPaused = false;
        }
        if (GUI.Button(new Rect(Screen.width * 0.475F, Screen.height * 0.45F, Screen.width * 0.125F, Screen.width * 0.125F), this.btnMenu, string.Empty))
        {
            this.act_cam.active = true;
            // timeScale is global and isPaused is static, so both outlive the scene change and are
            // reset here; without the reset, timeScale would stay at 0 in the loaded scene.
            Application.LoadLevel(0);
            Time.timeScale = 1.0F;
            pauseGame.isPaused = false;
            pausecontroller.DebugPaused = false;
        }
        if (GUI.Button(new Rect(Screen.width * 0.29F, Screen.height * 0.45F, Screen.width * 0.125F, Screen.width * 0.125F), this.btnRestart, string.Empty))
        {
            this.act_cam.active = true;
            Application.LoadLevel(Application.loadedLevel);
            Time.timeScale = 1.0F;
            pauseGame.isPaused = false;
            pausecontroller.DebugPaused = false;
        }
    }

    public void Main()
    {
    }
}
