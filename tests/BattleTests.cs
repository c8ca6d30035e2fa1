/*
 * Drives the level scene through the Play helper and checks enemy soldiers, pausing, the zoom
 * slider, the bullet camera and a fired rocket. xUnit builds a new instance for each test, so each
 * test begins with its own Play.Start("level"). Steps are given as strings: waits in seconds,
 * keys, clicks at pixel positions, zoom and shoot. Results are read from components, animations,
 * Time.timeScale, Host.log and what Play reports as shown. Some tests force a state directly, by
 * writing static fields or by enabling the action camera's component.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Enemy soldiers, pause, the zoom slider, the bullet camera and the bullet.</summary>
public class BattleTests
{
	public BattleTests() => Play.Start("level");

	/// <summary>The sniper loses 1 health a frame, and nothing while the action camera is on.</summary>
	static void HurtEachFrameWhileTheActionCameraIsOff(string sniper)
	{
		var health = Play.Get<Sniper_Health>(sniper);
		float before = health.Health;
		// Assert.Equal on floats is exact, so health must fall by exactly 5 over the 0.1 s wait.
		Play.Do("wait 0.1");
		Assert.Equal(before - 5, health.Health);
		Play.Get<Camera>("AS_ActionCamera").enabled = true;
		Play.Do("wait 0.1");
		Assert.Equal(before - 5, health.Health);
	}

	static void WaitFor(GameObject enemy, string clip)
	{
		// Waits at most 1000 times 0.02 s, which is 20 s of game time, and then asserts, so a clip
		// that never starts fails instead of hanging.
		for (int i = 0; i < 1000 && !enemy.animation.IsPlaying(clip); i++)
			Play.Do("wait 0.02");
		Assert.True(enemy.animation.IsPlaying(clip));
	}

	[Fact]
	public void TheRifleEnemyWalksToAWaypointThenFiresAtItsTargetWhileTheActionCameraIsOff()
	{
		var enemy = Play.Find("EnemyRifle");
		var ai = enemy.GetComponent<ECFG5AI>();
		Play.Do("wait 2.1");
		// At 2.1 s the destination must be one of the first three entries of AllDestinations.
		Assert.Contains(ai.currentDest, ai.AllDestinations.Take(3));
		Assert.True(enemy.animation.IsPlaying("Run_Rifle"));
		WaitFor(enemy, "Shot_Rifle");
		// The enemy must start firing within 1 unit of that destination, and one frame later its
		// child Flash must be active.
		Assert.True(Vector3.Distance(enemy.transform.position, ai.currentDest.position) < 1);
		Play.Do("wait 0.02");
		Assert.True(enemy.transform.Find("Flash").gameObject.activeSelf);
		HurtEachFrameWhileTheActionCameraIsOff("Sniper1");
	}

	[Fact]
	public void TheNavEnemyStopsWithinFiveUnitsAndHurtsTheSoldiersRoot()
	{
		Play.Do("key F3");
		var enemy = Play.Find("EnemyNav");
		var ai = enemy.GetComponent<ERFG4AI>();
		WaitFor(enemy, "Shot_Rifle");
		Assert.True(Vector3.Distance(enemy.transform.position, ai.currentDest.position) <= 5);
		var health = Play.Get<Player2_Health>("Player1");
		float before = health.P_Health;
		Play.Do("wait 0.1");
		Assert.Equal(before - 5, health.P_Health);
	}

	[Fact]
	public void TheIdleEnemyLoopsOneOfItsTwoStaticAnimationsAtAWaypoint()
	{
		var enemy = Play.Find("EnemyIdle");
		for (int i = 0; i < 1000 && !Play.Logged("inside target selection"); i++)
			Play.Do("wait 0.02");
		// Runs once the log holds "inside target selection"; exactly one of the two clips may be
		// playing.
		var playing = new[] { "Idle", "Fire_squat" }.Where(enemy.animation.IsPlaying).ToList();
		Assert.Single(playing);
		Assert.Equal(WrapMode.Loop, enemy.animation[playing[0]].wrapMode);
		// Idle sits on animation layer 0 and Fire_squat on layer 1, and both loop.
		Assert.Equal(playing[0] == "Idle" ? 0 : 1, enemy.animation[playing[0]].layer);
		Play.Do("wait 3");
		Assert.True(enemy.animation.IsPlaying(playing[0]));
	}

	[Fact]
	public void NavEnemiesRerouteOnceWhileABomberPlants()
	{
		var nav = Play.Get<ERFG4AI>("EnemyNav");
		var idle = Play.Get<ERG2AI>("EnemyIdle");
		Play.Do("wait 0.1");
		// Colsn is the flag LevelTests sees set when a bomber plays Bomb_fit; one frame after it
		// is set here, both enemies must be in destination selection.
		Controller.Colsn = true;
		Play.Do("wait 0.02");
		Assert.True(nav.CutSceneCheck && nav.getInDestSelection);
		Assert.True(idle.CutSceneCheck && idle.getInDestSelection);
		// After it is cleared by hand while Colsn stays set, the flag must stay false, so the
		// reroute is not repeated.
		nav.getInDestSelection = false;
		Play.Do("wait 0.1");
		Assert.False(nav.getInDestSelection);
	}

	[Fact]
	public void TheRaycastShooterFacesItsPlayerAndHurtsItEachFrameWhileTheLineIsClear()
	{
		Play.Do("key F2", "wait 0.1");
		var shooter = Play.Find("EnemyShooter").transform;
		// xUnit's precision argument rounds both yaws to one decimal place; it is not a tolerance
		// of 1 degree.
		Assert.Equal(Quaternion.LookRotation(new Vector3(3, 0, 0) - shooter.position).eulerAngles.y, shooter.eulerAngles.y, 1);
		HurtEachFrameWhileTheActionCameraIsOff("Sniper2");
	}

	[Fact]
	public void TheWalkerGoesToItsTarget()
	{
		Play.Do("wait 10");
		Assert.True(Vector3.Distance(Play.Find("EnemyWalker").transform.position, new Vector3(0, 0, 26)) < 0.01f);
	}

	[Fact]
	public void EscapePausesAndResumesWithSoundsTimeAndTheActionCamera()
	{
		Play.Do("wait 0.1", "key Escape");
		Assert.True(pauseGame.isPaused && pausecontroller.DebugPaused);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Play.Find("AS_ActionCamera").activeSelf);
		Assert.True(new[] { "Fire1", "Fire2", "Music" }.All(n => Play.Get<AudioSource>(n).mute));
		Assert.True(Play.Logged("ad: Heyzap interstitial"));
		Assert.True(Play.Shows("gui window 3"));
		// Play.Do returns the output of its steps; 0.1 s more while paused must include "mmmm
		// (x5)".
		Assert.Contains("mmmm (x5)", Play.Do("wait 0.1"));

		Assert.Contains("ad: hide banner", Play.Do("key Escape"));
		Assert.False(pauseGame.isPaused || pausecontroller.DebugPaused);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Find("AS_ActionCamera").activeSelf);
		Assert.True(new[] { "Fire1", "Fire2", "Music" }.All(n => !Play.Get<AudioSource>(n).mute));
	}

	[Fact]
	public void ThePauseWindowResumesRestartsAndGoesToTheMenu()
	{
		// The click at (1231, 42) pauses. In the pause window, (425, 476) resumes, (643, 476)
		// loads level 1 and (880, 476) loads level 0, and each leaves timeScale at 1.
		Play.Do("wait 0.1", "click 1231 42");
		Assert.Equal(0f, Time.timeScale);
		Play.Do("click 425 476");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("ad: hide banner", Host.log.Last());
		Assert.False(Play.Shows("gui window 3"));

		Play.Do("click 1231 42", "click 643 476");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pauseGame.isPaused);
		Play.Do("wait 0.1", "click 1231 42", "click 880 476");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseIsRefusedWhileAResultShowsOrTheActionCameraIsOn()
	{
		Play.Do("wait 0.1");
		LevelResultWindow.MissionSucceeded = true;
		Play.Do("key Escape", "click 1231 42");
		Assert.False(pauseGame.isPaused);
		LevelResultWindow.MissionSucceeded = false;
		// With the action camera's component enabled, pausing is refused in the same way.
		Play.Get<Camera>("AS_ActionCamera").enabled = true;
		Play.Do("key Escape", "click 1231 42");
		Assert.False(pauseGame.isPaused);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheZoomSliderSetsTheGunsIndexByWholeBandsUpToItsTop()
	{
		var gun = Play.Get<Gun>("Sniper1");
		Play.Do("wait 0.1");
		Assert.False(Play.Shows("gui slider"));
		Play.Do("zoom", "wait 0.02");
		// The slider spans y 396 to 684. The pairs below fit four 72-pixel bands: 612-684 gives 0,
		// 540-612 gives 1, 468-540 gives 2 and 396-468 gives 3.
		Assert.True(Play.Shows("gui slider (12.8, 396, 128, 288)"));
		var bands = new[] { (680, 0), (396, 3), (600, 1), (520, 2), (450, 3) };
		foreach (var (y, index) in bands)
		{
			Play.Do($"click 70 {y}");
			Assert.Equal(index, gun.IndexZoom);
		}
		Play.Get<Camera>("AS_ActionCamera").enabled = true;
		Play.Do("click 70 680");
		Assert.Equal(3, gun.IndexZoom);
	}

	[Fact]
	public void AKitShotPlaysTheBulletCameraAndEndsWithTheCameraOff()
	{
		var camera = Play.Find("AS_ActionCamera");
		var action = camera.GetComponent<AS_ActionCamera>();
		var target = Play.Find("EnemyRifle");
		Play.Do("wait 0.1", "shoot EnemyRifle");
		var bullet = Play.Find("KitBullet").transform;
		// Before the first frame the camera already sits one unit behind the bullet, but it is
		// still disabled.
		Assert.True(bullet.position - bullet.forward == camera.transform.position);
		Assert.False(camera.camera.enabled);

		Play.Do("wait 0.02");
		Assert.True(camera.camera.enabled && action.InAction && action.Follow);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.True(bullet.position + bullet.right - bullet.forward * 2 == camera.transform.position);
		// The loop stops on the hit, on a different KitBullet, or at timeScale 0.01. The assert
		// after it requires 0.01, so that slow-down must come no later than the hit.
		while (!action.HitTarget && Play.Find("KitBullet").transform == bullet && Time.timeScale != 0.01f)
			Play.Do("wait 0.02");
		Assert.Equal(0.01f, Time.timeScale);

		while (!action.HitTarget)
			Play.Do("wait 0.02");
		// The frame after the hit sets timeScale to 0.05 and keeps the camera in place, aimed at
		// the enemy that was hit.
		Vector3 place = camera.transform.position;
		Play.Do("wait 0.02");
		Assert.Equal(0.05f, Time.timeScale);
		Assert.True(place == camera.transform.position);
		Assert.Same(target, action.ObjectLookAt);
		Play.Do("wait 1.5");
		Assert.Equal(1f, Time.timeScale);
		Play.Do("wait 1.5");
		Assert.False(camera.camera.enabled || action.InAction);
		Play.Do("key F2");
		Assert.True(Play.Find("Sniper2").activeSelf);
	}

	[Fact]
	public void WithoutAnActionCameraTheKitHooksDoNothing()
	{
		Play.Get<AP_BulletFollowPreset>("Sniper1").ActionCam = null;
		Play.Do("wait 0.1", "shoot EnemyRifle", "wait 3");
		Assert.False(Play.Get<Camera>("AS_ActionCamera").enabled);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ABulletIsRemovedOnItsFirstContact()
	{
		// F3, a click at (104, 344) and F must spawn a Rocket clone moving toward +z, and the
		// clone must be gone 0.1 s later.
		Play.Do("key F3", "wait 0.1", "click 104 344", "key F");
		var rocket = Play.Find("Rocket(Clone)");
		Assert.NotNull(rocket);
		Assert.True(rocket.rigidbody.velocity.z > 0);
		Play.Do("wait 0.1");
		Assert.Null(Play.Find("Rocket(Clone)"));
		Assert.True(Play.Find("HealthPack").activeSelf);
	}
}
