/*
 * Checks the soldier's weapons, hits on enemies and the radar. The constructor starts the level,
 * presses F3 and caches Player1's PlayerFire before each test. Buttons select a gun, key F fires
 * it, and waits let fire delays, reloads and effect lifetimes run out. Results are read from
 * PlayerFire's counters, from which objects exist or are active, and from the screen and log
 * lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The soldier's weapons and the radar, on Player1.</summary>
public class SoldierTests
{
	/// <summary>
	/// Weapon buttons stacked at x 104. Selecting them sets SelWeapon to 1 for the pistol, 2 for
	/// the machine gun and 3 for the rockets.
	/// </summary>
	const string Pistol = "click 104 236", Rockets = "click 104 344", MachineGun = "click 104 456";
	/// <summary>
	/// Cached once per test. Tests that restart the game fetch a new PlayerFire instead of using
	/// this one.
	/// </summary>
	readonly PlayerFire fire;

	public SoldierTests()
	{
		Play.Start("level");
		Play.Do("key F3", "wait 0.1");
		fire = Play.Get<PlayerFire>("Player1");
	}

	/// <summary>
	/// Rotates the soldier so its forward axis points at the target's current position, so any move
	/// of the target has to come before it.
	/// </summary>
	static void Aim(string soldier, string target) => Play.Find(soldier).transform.LookAt(Play.Find(target).transform.position);

	[Fact]
	public void TheSoldiersScreenShowsCrosshairWeaponsFireButtonAndAmmo()
	{
		// The second argument is the failure message, so a failing check names the missing item.
		// "30 / 90" matches the machine gun's 30 rounds plus the reserve that drops to 60 after
		// one reload.
		foreach (var shown in new[] { "targetPointer", "button (21.6, 194.4, 165.6, 83.52) texDifGun", "texSecGun", "texRL", "texFire", "\"8 / ∞\"", "\"8 / 8\"", "\"30 / 90\"" })
			Assert.True(Play.Shows(shown), shown);
	}

	[Fact]
	public void EachWeaponButtonSelectsAndShowsOnlyThatGun()
	{
		var properties = Play.Get<PlayerProperties>("Player1");
		// The order switches away from the previous gun each time. Exactly one of the three gun
		// objects may be active.
		foreach (var (click, weapon, gun) in new[] { (Rockets, 3, properties.RL), (Pistol, 1, properties.GunTT), (MachineGun, 2, properties.GunMachine) })
		{
			Play.Do(click);
			Assert.Equal(weapon, fire.SelWeapon);
			Assert.Equal(new[] { gun }, new[] { properties.GunTT, properties.GunMachine, properties.RL }.Where(g => g.activeSelf));
		}
	}

	[Fact]
	public void ThePistolSpendsRoundsAndReloadsToEightWhenEmpty()
	{
		// The first shot takes the pistol from 8 to 7. An immediate second press does not fire, so
		// every later shot waits 1.1 s. The seven loop shots bring it to 0, and it is then back at
		// 8 with TTReload playing.
		Play.Do(Pistol, "key F");
		Assert.Equal(7, fire.DplayerGunBurst);
		Play.Do("key F");
		Assert.Equal(7, fire.DplayerGunBurst);
		for (int i = 0; i < 7; i++)
			Play.Do("wait 1.1", "key F");
		Assert.Equal(8, fire.DplayerGunBurst);
		Assert.True(Play.Find("GunTT").animation.IsPlaying("TTReload"));
	}

	[Fact]
	public void TheMachineGunReloadsThirtyFromTheReserveWithAFourSecondLock()
	{
		Play.Do(MachineGun);
		// Thirty shots 0.1 s apart empty the magazine. The reload moves 30 rounds from the reserve
		// of 90, leaving 60, puts Player1 on the Default layer and sets timeReload 3 to 4 s ahead.
		for (int i = 0; i < 30; i++)
			Play.Do("key F", "wait 0.1");
		Assert.Equal(30, fire.playerGunBurst);
		Assert.Equal(60, fire.countReload);
		Assert.Equal(LayerMask.NameToLayer("Default"), Play.Find("Player1").layer);
		Assert.InRange(fire.timeReload - Time.time, 3f, 4f);
		// During the lock, firing and switching to the pistol are ignored. After 4 s the machine
		// gun fires again, going from 30 to 29.
		Play.Do("key F", Pistol);
		Assert.Equal(30, fire.playerGunBurst);
		Assert.False(Play.Find("GunTT").activeSelf);
		Play.Do("wait 4", MachineGun, "key F");
		Assert.Equal(29, fire.playerGunBurst);
	}

	[Fact]
	public void TheRocketLauncherCountsDownFromEightAndThenFiresNoMore()
	{
		// The first rocket takes counterRL from 8 to 7 and hides the Rocket model. A press after
		// 0.84 s is ignored, and by about 1.9 s the model shows again.
		Play.Do(Rockets, "key F");
		Assert.Equal(7, fire.counterRL);
		Assert.False(Play.Find("Rocket").activeSelf);
		Play.Do("wait 0.84", "key F");
		Assert.Equal(7, fire.counterRL);
		Play.Do("wait 1.1");
		Assert.True(Play.Find("Rocket").activeSelf);
		for (int i = 0; i < 7; i++)
			Play.Do("wait 1.1", "key F");
		Assert.Equal(0, fire.counterRL);
		// With counterRL at 0, a press spawns no rocket clone and leaves the model hidden.
		Play.Do("wait 1.1", "key F", "wait 0.02");
		Assert.Equal(0, fire.counterRL);
		Assert.Null(Play.Find("Rocket(Clone)"));
		Assert.False(Play.Find("Rocket").activeSelf);
	}

	[Fact]
	public void ATouchOnTheFireButtonFires()
	{
		// A touch on the fire button at 1187 150 fires once. A touch elsewhere, at 600 300, does
		// not fire.
		Play.Do(MachineGun, "touch 1187 150");
		Assert.Equal(29, fire.playerGunBurst);
		Play.Do("wait 0.2", "touch 600 300");
		Assert.Equal(29, fire.playerGunBurst);
	}

	[Fact]
	public void AnEnemyOrBomberHitDiesAtOnceAndLeavesItsBody()
	{
		// One hit replaces EnemyRifle with a dead-body clone plus blood. The body is gone again by
		// 3.1 s.
		Aim("Player1", "EnemyRifle");
		Play.Do("key F");
		Assert.Null(Play.Find("EnemyRifle"));
		Assert.NotNull(Play.Find("EnemyDead(Clone)"));
		Assert.NotNull(Play.Find("Blood(Clone)"));
		Play.Do("wait 3.1");
		Assert.Null(Play.Find("EnemyDead(Clone)"));

		var bomber = Play.Find("Bomber1");
		// The bomber is placed in front of the player, activated and has its NavMeshAgent stopped,
		// so it stays where it is aimed at.
		bomber.transform.position = new Vector3(-25, 0, 0);
		bomber.SetActive(true);
		bomber.GetComponent<NavMeshAgent>().Stop(true);
		Aim("Player1", "Bomber1");
		Play.Do("key F");
		Assert.Null(Play.Find("Bomber1"));
		Assert.NotNull(Play.Find("EnemyDeadBomb(Clone)"));
	}

	[Fact]
	public void TwoHitEnemiesEachDieOnTheirOwnSecondHitWithTheirAnimation()
	{
		Play.Do(MachineGun, "key F", "wait 0.2");
		Assert.Equal(999.9999f, PlayerProperties.playerHealth);
		Assert.False(Play.Find("HealthPack").activeSelf);
		var rifle = Play.Find("RifleGuard");
		// RifleGuard takes two hits. After the first, enemyPower is 1 and its collider stays on.
		// After the second, enemyPower is 2, the collider is off, one of two death animations
		// plays, and the object is removed by 3.6 s.
		Play.Do("key F", "wait 0.2");
		Assert.True(rifle.GetComponent<Collider>().enabled);
		Assert.Equal(1, fire.enemyPower);
		Play.Do("key F", "wait 0.2");
		Assert.False(rifle.GetComponent<Collider>().enabled);
		Assert.True(rifle.animation.IsPlaying("Daying_on_back") || rifle.animation.IsPlaying("Daying_on_belt"));
		Assert.Equal(2, fire.enemyPower);
		Play.Do("wait 3.6");
		Assert.Null(Play.Find("RifleGuard"));

		// The hits are interleaved: the sniper is hit once, GunGuard twice, then the sniper again.
		// Its collider going off on that later hit shows that each enemy keeps its own hit count.
		Play.Find("LyingSniper").transform.position = new Vector3(-23, 0, 3);
		Aim("Player1", "LyingSniper");
		Play.Do("key F", "wait 0.2");
		Aim("Player1", "GunGuard");
		Play.Do("key F", "wait 0.2");
		Assert.True(Play.Find("GunGuard").GetComponent<Collider>().enabled);
		Play.Do("key F", "wait 0.2");
		Assert.False(Play.Find("GunGuard").GetComponent<Collider>().enabled);
		Aim("Player1", "LyingSniper");
		Play.Do("key F", "wait 0.2");
		Assert.False(Play.Find("LyingSniper").GetComponent<Collider>().enabled);
	}

	[Fact]
	public void WithSoundOffASniperEnemyIsRemovedOnItsSecondHitAndEnemiesStillDie()
	{
		Play.Start("menu");
		// This run goes through the menu, turning the sound off before Play. In this setup a
		// sniper is removed outright on its second hit, not just disabled.
		Play.Do("wait 0.1", "click 512 576", "click 640 324", "key F3", "wait 0.1", MachineGun);
		var fire = Play.Get<PlayerFire>("Player1");
		Play.Find("StandingSniper").transform.position = new Vector3(-23, 0, 3);
		Aim("Player1", "StandingSniper");
		Play.Do("key F", "wait 0.2", "key F", "wait 0.2");
		Assert.Null(Play.Find("StandingSniper"));
		Assert.Equal(2, fire.enemyPower);
		Play.Find("GunGuard").transform.position = new Vector3(-17, 0, 3);
		Aim("Player1", "GunGuard");
		Play.Do("key F", "wait 0.2");
		Assert.True(Play.Find("GunGuard").GetComponent<Collider>().enabled);
		Play.Do("key F", "wait 0.2");
		Assert.False(Play.Find("GunGuard").GetComponent<Collider>().enabled);
	}

	[Fact]
	public void MetalLeavesItsEffectForASecondAndRecoilSettlesSoEveryShotHitsIt()
	{
		// After F4, a shot at metal spawns a MetalHit clone that is gone within 1.1 s. With 14
		// more machine-gun shots, the 15 "Metal" log lines (1 + 14) show every shot hit, and
		// Player2 stays at height 0.
		Play.Do("key F4", "wait 0.1", "key F");
		Assert.NotNull(Play.Find("MetalHit(Clone)"));
		Play.Do("wait 1.1");
		Assert.Null(Play.Find("MetalHit(Clone)"));
		Play.Do(MachineGun);
		for (int i = 0; i < 14; i++)
			Play.Do("key F", "wait 1.1");
		Assert.Equal(15, Host.log.Count(l => l == "Metal"));
		Assert.Equal(0f, Play.Find("Player2").transform.position.y);
	}

	[Fact]
	public void AFreshStartFiresThePistolAndTheChosenGunIsRestoredAfterRestart()
	{
		Assert.True(Play.Find("BreathAnim").animation.IsPlaying("IdleBreath"));
		Play.Do("key F");
		Assert.Equal(7, fire.DplayerGunBurst);
		Assert.Equal(30, fire.playerGunBurst);
		foreach (var (button, gun) in new[] { (MachineGun, 2), (Pistol, 1) })
		{
			// Selects a gun, restarts through Escape and the click at 643 476, then presses F3.
			// The restarted Player1 must have that gun selected and shown.
			Play.Do("wait 1.1", button, "key Escape", "click 643 476", "wait 0.1", "key F3", "wait 0.1");
			var properties = Play.Get<PlayerProperties>("Player1");
			Assert.Equal(gun, Play.Get<PlayerFire>("Player1").SelWeapon);
			Assert.Equal(gun == 1, properties.GunTT.activeSelf);
			Assert.Equal(gun == 2, properties.GunMachine.activeSelf);
		}
	}

	[Fact]
	public void TheRadarShowsABlipForEachMainCameraObjectAndEnemyInRange()
	{
		// A 192-pixel radar with 6-pixel blips, two plain blips at the start. Moving FarBeacon to
		// z 317.9 adds a third blip, and moving it to z 318.1 takes it off again, so the range
		// edge lies between them.
		Assert.True(Play.Shows("gui texture (-19.2, 547.2, 192, 192) radar"));
		Assert.True(Play.Shows("gui texture (76.8, 640.2, 6, 6) blip"));
		Assert.True(Play.Shows("gui texture (76.8, 641.4, 6, 6) enemy blip"));
		Assert.True(Play.Shows("gui texture (76.8, 639.6, 6, 6) sniper blip"));
		Assert.Equal(2, Host.screen.Count(l => l.EndsWith(") blip")));
		Play.Find("FarBeacon").transform.position = new Vector3(-20, 0, 317.9f);
		Play.Do("wait 0.02");
		Assert.Equal(3, Host.screen.Count(l => l.EndsWith(") blip")));
		Play.Find("FarBeacon").transform.position = new Vector3(-20, 0, 318.1f);
		Play.Do("wait 0.02");
		Assert.Equal(2, Host.screen.Count(l => l.EndsWith(") blip")));
	}

	[Fact]
	public void TheRadarSitsWhereItsLocationPutsIt()
	{
		Play.Start("level");
		// The topRight setting moves the radar from (-19.2, 547.2) to (1107.2, 32).
		Play.Get<Radar>("Player2").radarLocation = radarLocationValues.topRight;
		Play.Do("key F4", "wait 0.1");
		Assert.True(Play.Shows("gui texture (1107.2, 32, 192, 192) radar"));
	}
}
