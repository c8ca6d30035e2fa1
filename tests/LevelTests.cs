/*
 * Checks the level scene's rules through the Play helper: switching units, health bars and
 * portraits, deaths counted in LevelResultWindow.PlayerDown, timed arrivals, a bomber's plant and
 * its cutscene, bomb blasts, and the success and failure windows with their ads and sounds. Each
 * test starts from Play.Start("level") in the constructor. Many tests write static fields such as
 * PlayerDown, Blast, MissionSucceeded or BomberAI.CutScene directly, then advance time so the
 * level reacts in later frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Units, their health, timed arrivals, bombers, the bomb and the level result.</summary>
public class LevelTests
{
	public LevelTests() => Play.Start("level");

	static GameObject[] Units => new[] { "Sniper1", "Sniper2", "Player1", "Player2" }.Select(Play.Find).ToArray();

	/// <summary>
	/// Play.Find gives null for destroyed units, so nulls are skipped. The result is empty when no
	/// unit is active and lists several names when several are.
	/// </summary>
	static string ActiveUnit() => string.Join(",", Units.Where(u => u != null && u.activeSelf).Select(u => u.name));

	[Fact]
	public void KeysAndPortraitsSwitchTheActiveUnitOnlyWhileTheActionCameraIsOff()
	{
		Play.Do("wait 0.1", "key F2");
		Assert.Equal("Sniper2", ActiveUnit());
		Play.Do("key F2", "click 448 85");
		Assert.Equal("Player1", ActiveUnit());
		Play.Do("key F4");
		Assert.Equal("Player2", ActiveUnit());

		Play.Get<Camera>("AS_ActionCamera").enabled = true;
		Play.Do("key F1", "click 128 85");
		Assert.Equal("Player2", ActiveUnit());
	}

	[Fact]
	public void HealthBarsFollowHealthAndADeadUnitShowsTheDeadPortrait()
	{
		Play.Get<Sniper_Health>("Sniper1").Health = 750;
		Play.Do("wait 0.04");
		// The unclosed prefixes accept any height printed from 44.7 to 44.89, since Rect prints up
		// to two decimals; this allows float rounding around 44.8.
		Assert.True(Play.Shows("gui texture (172.8, 28.44, 12.8, 44.8") || Play.Shows("gui texture (172.8, 28.44, 12.8, 44.7"));
		Object.Destroy(Play.Find("Sniper2"));
		Play.Do("wait 0.04");
		Assert.True(Play.Shows("gui button (224, 21.6, 128, 128) dead"));
		Assert.True(Play.Shows("gui button (64, 21.6, 128, 128) sniper1 icon"));
	}

	[Fact]
	public void EnemyFireLowersHealthAndAtZeroTheUnitIsDownOnce()
	{
		var sniper = Play.Get<Sniper_Health>("Sniper1");
		Play.Do("wait 12");
		Assert.True(sniper.Health < 1500);
		sniper.Health = 0;
		Play.Do("wait 0.1");
		Assert.Null(Play.Find("Sniper1"));
		// The count is exactly 1 after 0.1 s and 2 after the second death, so no death is counted
		// twice over its frames.
		Assert.Equal(1, LevelResultWindow.PlayerDown);

		Play.Do("key F3");
		var soldier = Play.Get<Player2_Health>("Player1");
		soldier.P_Health = 0;
		Play.Do("wait 0.5");
		Assert.Null(Play.Find("Player1"));
		Assert.Equal(2, LevelResultWindow.PlayerDown);
	}

	[Fact]
	public void CoverRelaysAndBombersArriveOnTimeAndMissingOnesAreSkipped()
	{
		Object.Destroy(Play.Find("Bomber1"));
		// Times add up across the waits. ExtraCover and both barriers appear between 14.9 and 15.1
		// s, the relays by 17.1 s and Bomber by 20.1 s. Bomber2 appears only once the action
		// camera is enabled, by 40.1 s, and the destroyed Bomber1 causes no error.
		Play.Do("wait 14.9");
		Assert.False(Play.Find("ExtraCover").activeSelf);
		Play.Do("wait 0.2");
		Assert.True(new[] { "ExtraCover", "EnemyBarrier1", "EnemyBarrier2" }.All(n => Play.Find(n).activeSelf));
		Assert.False(Play.Find("Relay1").activeSelf);
		Play.Do("wait 2");
		Assert.True(new[] { "Relay1", "Relay2", "Relay3" }.All(n => Play.Find(n).activeSelf));
		Play.Do("wait 3");
		Assert.True(Play.Find("Bomber").activeSelf);
		Assert.False(Play.Find("Bomber2").activeSelf);
		Play.Get<Camera>("AS_ActionCamera").enabled = true;
		Play.Do("wait 20");
		Assert.True(Play.Find("Bomber2").activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ABomberPlantsItsBombAndItsCutsceneHidesTheOthers()
	{
		var bomber = Play.Find("Bomber");
		Play.Do("wait 20.1");
		Assert.True(new Vector3(10, 0, 28) == bomber.GetComponent<NavMeshAgent>().destination);
		while (!bomber.animation.IsPlaying("Bomb_fit"))
			Play.Do("wait 0.02");
		Assert.Equal(0.7f, Time.timeScale);
		Assert.True(Controller.Colsn);
		Vector3 stop = bomber.transform.position;
		float facing = bomber.transform.eulerAngles.y;

		Play.Do("wait 7.3");
		Assert.True(stop == bomber.transform.position);
		var bomb = Play.Find("Bomb(Clone)");
		// 7.3 s later the bomber has not moved, and a Bomb clone stands at (9.5, 0, 28.5) facing
		// yaw 180, compared after rounding to one decimal.
		Assert.True(new Vector3(9.5f, 0, 28.5f) == bomb.transform.position);
		Assert.Equal(180f, bomb.transform.eulerAngles.y, 1);
		Assert.Null(bomber.transform.Find("Bip01/Bip01_Spine/Bip01_Spine1/Bip01_Spine2/Magnetic bomb prefab"));
		// Assert.All also passes on an empty deadbody array, so this checks only the names of the
		// bodies listed.
		Assert.All(bomber.GetComponent<Status>().deadbody, body => Assert.Equal("BomberDead", body.name));

		Play.Do("wait 1.5");
		Assert.True(Play.Find("BomberCam").activeSelf);
		Assert.Equal(bomber.transform, Play.Get<MimeVex.SecondayAngleSmoothFollow>("BomberCam").target);
		Assert.False(Play.Find("Sniper1").activeSelf);
		Assert.False(Play.Find("Bomber1").activeSelf);
		Assert.Equal("thisbomber", bomber.tag);

		Play.Do("wait 1.5");
		Assert.True(new Vector3(0, 0, 50) == bomber.GetComponent<NavMeshAgent>().destination);
		// Folds the yaw difference into -180 to 180: camera 350 and facing 10 give (350 - 10 +
		// 540) % 360 - 180 = 160 - 180 = -20. Both yaws lie in 0 to 360, so the dividend stays
		// positive and the sign of C#'s % never comes into play.
		float gap = (Play.Find("BomberCam").transform.eulerAngles.y - facing + 540) % 360 - 180;
		Assert.InRange(gap, -20f, 20f);
		Play.Do("wait 7");
		Assert.False(Play.Find("BomberCam").activeSelf);
		Assert.True(Play.Find("Sniper1").activeSelf);
		Assert.True(Play.Find("Bomber1").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Play.Do("wait 1.1");
		Assert.Null(Play.Find("Bomber"));
	}

	[Fact]
	public void WithTheActionCameraOnABomberPlantsWithoutACutsceneAndCrouchesWhenSafe()
	{
		Play.Get<Camera>("AS_ActionCamera").enabled = true;
		var bomber = Play.Find("Bomber");
		// SafePoint is placed 4 units past the planting spot (10, 0, 28). With the action camera
		// on, 35 s bring no cutscene, normal time, a crouch and an unchanged tag.
		Play.Find("SafePoint").transform.position = new Vector3(10, 0, 32);
		Play.Do("wait 35");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Find("BomberCam").activeSelf);
		Assert.True(bomber.animation.IsPlaying("Crouch"));
		Assert.Equal("bomber", bomber.tag);
	}

	[Fact]
	public void OnlyOneBomberCutsceneRunsAtATime()
	{
		var bomber = Play.Find("Bomber");
		Play.Do("wait 20.1");
		// CutScene is set by hand, as if another bomber's cutscene were running. This bomber's
		// plant must then end with normal time and no BomberCam.
		BomberAI.CutScene = true;
		while (!bomber.animation.IsPlaying("Bomb_fit"))
			Play.Do("wait 0.02");
		Play.Do("wait 8");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Find("BomberCam").activeSelf);
	}

	[Fact]
	public void ABombKillsEnemiesAndBombersUnderSixUnitsAndCountsABlast()
	{
		var prefab = Play.Get<BomberAI>("Bomber").Bomb;
		var bomb = (GameObject)Object.Instantiate(prefab, new Vector3(50, 0, 50), Quaternion.identity);
		// Distances from the bomb at (50, 0, 50): the shooter is about 5.92 away (5.9 on x, 0.5
		// up), the rifle exactly 6 and the stopped Bomber3 5. Only the rifle survives, so the
		// reach is under 6.
		Play.Find("EnemyShooter").transform.position = new Vector3(55.9f, 0.5f, 50);
		Play.Find("EnemyRifle").transform.position = new Vector3(56, 0, 50);
		var bomber = Play.Find("Bomber3");
		bomber.transform.position = new Vector3(50, 0, 45);
		bomber.SetActive(true);
		bomber.GetComponent<NavMeshAgent>().Stop(true);
		Play.Do("wait 5.9");
		Assert.Equal(0, LevelResultWindow.Blast);
		Play.Do("wait 0.2");
		Assert.Equal(1, LevelResultWindow.Blast);
		Assert.NotNull(Play.Find("Explosion(Clone)"));
		Assert.Null(Play.Find("EnemyShooter"));
		Assert.Null(Play.Find("Bomber3"));
		Assert.NotNull(Play.Find("EnemyRifle"));
		Assert.Null(Play.Find("Bomb(Clone)"));
		var bodies = Host.Objects.Where(g => g.name == "EnemyDead(Clone)").ToList();
		Assert.Equal(2, bodies.Count);
		Assert.Contains(bodies, b => b.transform.position == new Vector3(55.9f, 0, 50));
		Play.Do("wait 3.1");
		Assert.DoesNotContain(Host.Objects, g => g.name == "EnemyDead(Clone)");
	}

	/// <summary>Kit shots from Sniper1 kill three of the five enemy soldiers, each leaving its body.</summary>
	static void ShootThreeEnemies()
	{
		foreach (var name in new[] { "EnemyRifle", "EnemyIdle", "EnemyShooter" })
		{
			// Each shot plus 4 s must destroy its target and add exactly one body.
			int bodies = Host.Objects.Count(g => g.name == "EnemyDead(Clone)");
			Play.Do("shoot " + name, "wait 4");
			Assert.Null(Play.Find(name));
			Assert.Equal(bodies + 1, Host.Objects.Count(g => g.name == "EnemyDead(Clone)"));
		}
	}

	[Fact]
	public void KitShotsLeavingTwoEnemiesWinOnceWithItsAdsAndMutedSound()
	{
		Play.Do("wait 0.1");
		ShootThreeEnemies();
		Assert.True(LevelResultWindow.MissionSucceeded);
		Assert.True(Play.Shows("gui window 2"));
		Assert.True(Play.Shows("mission succeeded"));
		Assert.True(new[] { "Fire1", "Fire2", "Music" }.All(n => Play.Get<AudioSource>(n).mute));
		// Assert.Single with a value requires exactly one matching entry, so each ad line is
		// logged once.
		Assert.Single(Host.log, "ad: Leadbolt interstitial");
		Assert.Single(Host.log, "ad: show banner");

		LevelResultWindow.PlayerDown = 2;
		Play.Do("wait 0.1");
		Assert.False(Play.Find("CutsceneCamera").activeSelf);
		Play.Do("click 508 476", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Play.Shows("gui window 2"));
		ShootThreeEnemies();
		Play.Do("click 784 476");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TwoUnitsDownStartTheFailureCutsceneOnceAndItEndsOnTheFailurePanel()
	{
		Play.Do("wait 0.1");
		LevelResultWindow.PlayerDown = 2;
		Play.Do("wait 0.1");
		var follow = Play.Get<MimeVex.SecondayAngleSmoothFollow>("CutsceneCamera");
		Assert.True(Play.Find("CutsceneCamera").activeSelf);
		Assert.True(Units.All(u => u == null));
		Assert.Equal("p1", follow.target.name);
		// The target steps through p1, p2 and p3 at 4 s intervals, and the failure panel follows 4
		// s after p3, 12 s in all.
		Play.Do("wait 4");
		Assert.Equal("p2", follow.target.name);
		Play.Do("wait 4");
		Assert.Equal("p3", follow.target.name);
		Assert.False(LevelResultWindow.MissionFailed);
		Play.Do("wait 4");
		Assert.True(LevelResultWindow.MissionFailed);
		Assert.True(new[] { "Fire1", "Fire2", "Music" }.All(n => Play.Get<AudioSource>(n).mute));
		Assert.True(Play.Logged("ad: Chartboost interstitial"));
		Assert.True(Play.Shows("gui window 1"));
		Assert.True(Play.Shows("mission failed"));
		Assert.Equal(1, Host.log.Count(l => l == "ad: Chartboost interstitial"));

		Play.Do("click 508 476", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(LevelResultWindow.MissionFailed);
		Assert.Equal(0, LevelResultWindow.PlayerDown);
		Assert.NotNull(Play.Find("Sniper1"));
		Assert.True(new[] { "Fire1 fire", "Fire2 fire", "Music level music" }.All(n => Play.Shows("sound " + n)));

		LevelResultWindow.PlayerDown = 2;
		// The 12.2 s wait covers the 12 s cutscene; the button at (784, 476) then loads level 0
		// with the menu sounds.
		Play.Do("wait 12.2", "click 784 476", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Play.Shows("sound Main Camera menu music") && Play.Shows("sound Fire fire"));
	}

	[Fact]
	public void ThreeBlastsFailTheMissionAndSuccessIsNotGivenAfterFailure()
	{
		Play.Do("wait 0.1");
		LevelResultWindow.Blast = 3;
		Play.Do("wait 12.1");
		Assert.True(LevelResultWindow.MissionFailed);
		// Three enemies are removed after the failure, the same count that wins in the kit-shot
		// test, and this must give neither success nor the Leadbolt ad.
		foreach (var name in new[] { "EnemyRifle", "EnemyNav", "EnemyIdle" })
			Object.Destroy(Play.Find(name));
		Play.Do("wait 0.1");
		Assert.False(LevelResultWindow.MissionSucceeded);
		Assert.False(Play.Logged("ad: Leadbolt"));
	}
}
