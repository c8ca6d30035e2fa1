/*
 * Checks the traffic scene: spawned cars, the follow camera, the GUI buttons, the sound toggle and
 * the accelerometer reading. Each test starts the scene fresh, advances time with waits and reads
 * the components' fields, the screen and the log. Host.Press and Host.Release hold a button down
 * across frames, unlike a plain click.
 */
using System.Linq;
using MimeVex;
using UnityEngine;
using Xunit;

/// <summary>The traffic scene's traffic, follow camera, buttons, toggle and accelerometer.</summary>
public class TrafficTests
{
	public TrafficTests() => Play.Start("traffic");

	/// <summary>
	/// Counts spawned cars by their clone name, so both spawning and removal change the count.
	/// </summary>
	static int Cars() => Host.Objects.Count(g => g.name == "Car(Clone)");

	[Fact]
	public void CarsSpawnInTheLanesAtTheFarClipAheadOfThePlayerUnlessPaused()
	{
		// With the player at z 100, every car must appear at z 400, at height 1.2 and in one of
		// the lanes x -4, 0 or 4.
		Play.Find("Player").transform.position = new Vector3(0, 0, 100);
		Play.Do("wait 30");
		var cars = Host.Objects.Where(g => g.name == "Car(Clone)").ToList();
		Assert.NotEmpty(cars);
		Assert.All(cars, car => Assert.Contains(car.transform.position.x, new[] { -4f, 0f, 4f }));
		Assert.All(cars, car => Assert.True(car.transform.position.y == 1.2f && car.transform.position.z == 400));

		// Pausing must keep the count unchanged for 20 s, with no car added or removed.
		Play.Get<TrafficManager>("TrafficManager").pause = true;
		int count = Cars();
		Play.Do("wait 20");
		Assert.Equal(count, Cars());
	}

	[Fact]
	public void RisingDifficultyShortensTheGaps()
	{
		Play.Do("wait 60");
		int normal = Cars();
		Assert.InRange(normal, 4, 15);
		Play.Start("traffic");
		// A shorter levelTimeSpan raises the difficulty faster. The car count over the same 60 s
		// must then more than double the normal 4 to 15.
		Play.Get<TrafficManager>("TrafficManager").levelTimeSpan = 0.05f;
		Play.Do("wait 60");
		Assert.True(Cars() > 2 * normal, $"{Cars()} cars against {normal}");
	}

	[Fact]
	public void TheCameraTrailsItsTargetTurnsToTheSecondaryAngleAndEasesItsZoom()
	{
		var camera = Play.Find("Main Camera");
		var follow = camera.GetComponent<SecondayAngleSmoothFollow>();
		Play.Do("wait 10");
		// After 10 s the camera rests within 0.01 of (0, 5, -10), pitched to look at the origin.
		Assert.True(Vector3.Distance(camera.transform.position, new Vector3(0, 5, -10)) < 0.01f);
		Assert.Equal(Quaternion.LookRotation(-camera.transform.position).eulerAngles.x, camera.transform.eulerAngles.x, 1);

		// The secondary view eases the yaw to 120 degrees. Zooming eases the field of view from 60
		// to 50 and back.
		follow.SecondaryView = true;
		follow.ZoomIn = true;
		Play.Do("wait 15");
		Assert.Equal(120, camera.transform.eulerAngles.y, 0);
		Assert.Equal(50, camera.camera.fieldOfView, 1);
		follow.ZoomIn = false;
		Play.Do("wait 15");
		Assert.Equal(60, camera.camera.fieldOfView, 1);
	}

	[Fact]
	public void ButtonsAreSizedFromTheDesignScreenAndAPressDarkensAndGrowsThem()
	{
		Play.Do("wait 0.1");
		Assert.Equal(67.5f, Play.Get<GUITexture>("PauseButton").pixelInset.width, 2);
		Assert.Equal(new[] { 150f, 75f }, new[] { Play.Get<GUITexture>("MenuButton").pixelInset.width, Play.Get<GUITexture>("MenuButton").pixelInset.height });
		// Holding the More button for 0.2 s darkens it (red below 0.4) and grows it beyond its 150
		// width. Only the release opens the URL, and it shrinks back within 0.5 s.
		Host.Press(253, 669);
		Play.Do("wait 0.2");
		var more = Play.Get<GUITexture>("MoreButton");
		Assert.True(more.color.r < 0.4f);
		Assert.True(more.pixelInset.width > 160);
		Host.Release();
		Assert.Equal("open URL: https://play.google.com/store/apps/developer?id=Sample%20Developer", Host.log.Last());
		Play.Do("wait 0.5");
		Assert.Equal(150f, more.pixelInset.width, 1);
	}

	[Fact]
	public void ButtonActionsLoadCallPauseAndResume()
	{
		// Click 413 669 saves properties, 1213 56 pauses with timeScale 0 and hides the pause
		// button, 1107 56 resumes, and 93 669 loads level 0.
		Play.Do("wait 0.1", "click 413 669");
		Assert.Equal("savePlayerProperties", Host.log.Last());
		Play.Do("click 1213 56", "wait 0.1");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Play.Get<GUITexture>("PauseButton").enabled);
		Play.Do("click 1107 56", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Get<GUITexture>("PauseButton").enabled);
		Play.Do("click 93 669");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheToggleSendsTheOppositeStateAndShowsTheOwnersState()
	{
		var settings = Play.Get<somescript>("SoundSettings");
		// Each click flips isMute. The toggle's texture follows the owner's state, even when
		// isMute is set directly.
		Play.Do("wait 0.1", "click 67 56", "wait 0.02");
		Assert.True(settings.isMute);
		Assert.True(Play.Shows("guitexture SoundToggle sound off"));
		Play.Do("click 67 56", "wait 0.02");
		Assert.False(settings.isMute);
		Assert.True(Play.Shows("guitexture SoundToggle sound on"));
		settings.isMute = true;
		Play.Do("wait 0.02");
		Assert.True(Play.Shows("guitexture SoundToggle sound off"));
	}

	[Fact]
	public void TheAccelerometerFiltersTheTiltMeasuredFromTheCalibration()
	{
		Assert.Equal(new[] { "x 0.01 y 0.038 z -0.244 rawX 0.1 rawY 0.2 rawZ -0.9" }, Play.Do("tilt 0.1 0.2 -0.9", "accel"));
		Assert.EndsWith("rawX 0 rawY 0 rawZ 0", Play.Do("calibrate", "accel")[0]);
		// Calibration stores the first tilt, so the raw values are measured from it: 0.3 - 0.1 =
		// 0.2, 0 - 0.2 = -0.2, -0.5 + 0.9 = 0.4. After 50 readings the filtered x, y and z settle
		// on these raw values.
		Play.Do(Enumerable.Repeat("accel", 50).Prepend("tilt 0.3 0 -0.5").ToArray());
		Assert.Equal(new[] { "x 0.2 y -0.2 z 0.4 rawX 0.2 rawY -0.2 rawZ 0.4" }, Play.Do("accel"));
	}
}
