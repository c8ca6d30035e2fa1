/*
 * Builds the traffic demo: a camera following the player object, a traffic manager given one car
 * prefab and three lanes, a sound settings object, a disabled PlayerProperties holder, five GUI
 * buttons and a sound toggle. AddButton fills Button and Button2 through dynamic binding, because
 * they share field names but not a type.
 */
using MimeVex;
using UnityEngine;

/// <summary>
/// Level 2: the MimeVex traffic demo: a player car, a following camera, spawned traffic, GUI
/// texture buttons and a sound toggle.
/// </summary>
public static class TrafficScene
{
	public static void Create()
	{
		var player = Build.Object("Player", 0, 0, 0);
		var camera = Build.Object("Main Camera", 0, 20, -40, "MainCamera");
		camera.AddComponent<Camera>().farClipPlane = 300;
		camera.AddComponent<SecondayAngleSmoothFollow>().target = player.transform;

		var car = Build.Prefab("Car");
		Build.Sphere(car, 1);
		var traffic = Build.Object("TrafficManager", 0, 0, 0).AddComponent<TrafficManager>();
		traffic.mainCamera = camera.camera;
		traffic.Player = player.transform;
		traffic.xAxisLanes = new[] { -4f, 0f, 4f };
		traffic.cars = new[] { car };

		var settings = Build.Object("SoundSettings", 0, 0, 0);
		settings.AddComponent<somescript>();
		var data = Build.Object("PlayerData", 0, 0, 0);
		data.AddComponent<PlayerProperties>().enabled = false;

		AddButton<Button>("PauseButton", 880, 560, 60, 60, Button.ButtonActions.PauseGame);
		AddButton<Button>("ResumeButton", 800, 560, 60, 60, Button.ButtonActions.ResumeGame);
		AddButton<Button2>("MenuButton", 20, 20, 100, 50, Button2.ButtonActions.LoadScene, "menu");
		AddButton<Button2>("MoreButton", 140, 20, 100, 50, Button2.ButtonActions.OpenURL, "https://play.google.com/store/apps/developer?id=Sample%20Developer");
		// The save button's receiver is PlayerData, whose PlayerProperties is disabled. Its action
		// names savePlayerProperties as the function to call.
		AddButton<Button2>("SaveButton", 260, 20, 100, 50, Button2.ButtonActions.CallFuntion, "savePlayerProperties", data);

		var toggle = Build.Object("SoundToggle", 0, 0, 0).AddComponent<ToggleButton>();
		toggle.dimensions = new Rect(20, 560, 60, 60);
		toggle.normalTexture = Build.Art("sound on");
		toggle.toggeledTexture = Build.Art("sound off");
		toggle.ClassReference = settings;
		// The toggle calls SetMute and IsMute by name on the SoundSettings object.
		toggle.SetterMethod = "SetMute";
		toggle.GetterMethod = "IsMute";
	}

	/// <summary>A Button or Button2: both take the same fields, each with its own action type.</summary>
	static void AddButton<T>(string name, float x, float y, float w, float h, object action, string value = null, GameObject receiver = null) where T : MonoBehaviour
	{
		dynamic b = Build.Object(name, 0, 0, 0).AddComponent<T>();
		b.dimensions = new Rect(x, y, w, h);
		b.normalTexture = Build.Art(name);
		// The action arrives as object and is cast to dynamic. At run time it then converts to the
		// field type of each button's own ButtonActions. A value of the other button's enum type
		// fails at this assignment.
		b.action = (dynamic)action;
		b.SceneNameOrURL = value;
		b.ClassReference = receiver;
	}
}
