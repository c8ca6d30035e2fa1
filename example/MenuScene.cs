/*
 * Builds the main menu: a camera with menu music, a fire sound, five GUI texture buttons, a help
 * panel and its back button, and a quit dialog of four hidden textures run by one controller.
 */
using UnityEngine;

/// <summary>
/// Level 0: the main menu, its help panel and its quit dialog.
/// </summary>
public static class MenuScene
{
	public static void Create()
	{
		var camera = Build.Object("Main Camera", 0, 1, -10, "MainCamera");
		camera.AddComponent<Camera>();
		Build.Sound(camera, "menu music");
		var fire = Build.Object("Fire", 0, 0, 0, "fire");
		Build.Sound(fire, "fire");
		fire.AddComponent<soundCont>();

		// The help panel and its back button start hidden. The panel's z of 1 keeps it under the
		// back button at 2.
		var help = Build.Gui("Help", 0.5f, 0.5f, 1, 0.8f, 0.8f, "help panel", false);
		var back = Build.Gui("helpback", 0.9f, 0.85f, 2, 0.08f, 0, "back", false);
		string[] names = { "PLAY", "SHARE", "SOUND", "HELP", "MORE" };
		float[,] places = { { 0.5f, 0.55f }, { 0.2f, 0.2f }, { 0.4f, 0.2f }, { 0.6f, 0.2f }, { 0.8f, 0.2f } };
		// The loop runs one step past the names. That last step gives the help back button the
		// same MainMenu with the same textures and help references.
		for (int i = 0; i <= names.Length; i++)
		{
			var t = i < names.Length ? Build.Gui(names[i], places[i, 0], places[i, 1], 0, 0.12f, 0, names[i].ToLower()) : back;
			var menu = t.gameObject.AddComponent<MainMenu>();
			menu.SoundOnTexture = Build.Art("sound on");
			menu.s_off = Build.Art("sound off");
			menu.Helpt = help.gameObject;
			menu.HelpBackButton = back.gameObject;
		}

		// The quit pieces layer upward from the backdrop at z 3 to the buttons at z 5, and all
		// start hidden.
		var backdrop = Build.Gui("QUITDIALOG", 0.5f, 0.5f, 3, 0.6f, 0.6f, "dialog", false);
		var text = Build.Gui("QUITEXT", 0.5f, 0.6f, 4, 0.4f, 0.1f, "quit text", false);
		var yes = Build.Gui("YES", 0.4f, 0.4f, 5, 0.1f, 0.1f, "yes", false);
		var no = Build.Gui("NO", 0.6f, 0.4f, 5, 0.1f, 0.1f, "no", false);
		yes.gameObject.AddComponent<quityesno>();
		no.gameObject.AddComponent<quityesno>();
		var quit = Build.Object("QuitController", 0, 0, 0).AddComponent<quitdialogue>();
		quit.dialogue = text.gameObject;
		quit.yes = yes.gameObject;
		quit.NoButton = no.gameObject;
		quit.DialogBackdrop = backdrop.gameObject;
		Build.Object("Ads", 0, 0, 0).AddComponent<MenuAds>();
	}
}
