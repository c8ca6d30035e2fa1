/*
 * Builds the battle level as one object graph and wires every cross-reference by field. The action
 * camera, the sound objects and the four units come first, because enemies, bombers, cutscenes and
 * controllers all point at them. Still targets follow, then enemy soldiers on shared waypoints,
 * four inactive bombers with one bomb prefab, and two cutscene cameras. Last comes the
 * GameController object, which carries the switch, arrival, relay, bomb release, result and pause
 * components. Sniper1 is the only unit that starts active.
 */
using MimeVex;
using UnityEngine;

/// <summary>
/// Level 1: the battle. Four units (two snipers, two soldiers) that playerwitch switches between,
/// enemy soldiers on waypoints, bombers released over time, the kit's action camera, the bomber and
/// failure cutscene cameras, and the controllers for arrivals, pause and the level result.
/// </summary>
public static class LevelScene
{
	/// <summary>The enemy soldiers' waypoints; the third is within a blast of BombTarget1's bomb.</summary>
	static readonly Vector3[] Waypoints = { new Vector3(-8, 0, 22), new Vector3(0, 0, 26), new Vector3(8, 0, 24) };

	public static void Create()
	{
		// Its Camera starts off. AS_ActionCamera turns it on while an action plays and off again
		// when the action's time runs out.
		var actionCamera = Build.Object("AS_ActionCamera", 0, 2, -5);
		actionCamera.AddComponent<Camera>().enabled = false;
		var action = actionCamera.AddComponent<AS_ActionCamera>();

		var fire1 = Build.Object("Fire1", -20, 0, 40);
		var fire2 = Build.Object("Fire2", 20, 0, 40);
		var music = Build.Object("Music", 0, 0, 0);
		Build.Sound(fire1, "fire");
		Build.Sound(fire2, "fire");
		Build.Sound(music, "level music");
		// soundCont goes on the same three objects that the cutscene, the result window and the
		// pause menu receive as fire1, fire2 and music.
		foreach (var sound in new[] { fire1, fire2, music })
			sound.AddComponent<soundCont>();

		var sniper1 = Sniper("Sniper1", 0, true, action);
		var sniper2 = Sniper("Sniper2", 3, false, action);
		var player1 = Soldier("Player1", -20);
		var player2 = Soldier("Player2", -17);
		Build.Object("Beacon", -20, 0, 8, "MainCamera");
		Build.Object("FarBeacon", -20, 0, 400, "MainCamera");
		// The still targets stand in a column at Player1's x of -20, from z 1 to z 10, ahead of
		// its z of -2. The metal drum stands at Player2's x of -17.
		Target("HealthPack", -20, 1, "Health");
		Target("RifleGuard", -20, 4, "StaticEnemyRifle", "Daying_on_back", "Daying_on_belt");
		Target("GunGuard", -20, 6, "StaticEnemyGun", "MG_Die_on_back", "MG_Die_on_belt");
		Target("LyingSniper", -20, 8, "SniperLyingEnemy", "Daying_lying");
		Target("StandingSniper", -20, 10, "SniperEnemy");
		Target("MetalDrum", -17, 5, "Metal");

		// One dead-body prefab serves every enemy soldier, each bomber's Status and the bomb's
		// blast. The soldiers' fire scripts build their own separate EnemyDead prefab.
		var enemyDead = Build.Prefab("EnemyDead");
		var waypoints = new Transform[Waypoints.Length];
		// Builds Waypoint1 to Waypoint3 on the ground from the static positions. All three AI
		// enemies share this one array.
		for (int i = 0; i < waypoints.Length; i++)
			waypoints[i] = Build.Object("Waypoint" + (i + 1), Waypoints[i].x, 0, Waypoints[i].z).transform;
		// This enemy gets no NavMeshAgent, unlike the next two, and an explicit speed of 2. It
		// starts toward Waypoint1 and targets Sniper1.
		var rifle = Enemy("EnemyRifle", enemyDead, 0, 30).AddComponent<ECFG5AI>();
		rifle.AllDestinations = waypoints;
		rifle.currentDest = waypoints[0];
		rifle.Target = sniper1;
		rifle.runAnim = Build.Motion("Run_Rifle");
		// Enemy always makes a Flash child, so this Find returns it.
		rifle.myFlash = rifle.transform.Find("Flash").gameObject;
		rifle.speed = 2;
		var nav = Enemy("EnemyNav", enemyDead, 12, 32, true).AddComponent<ERFG4AI>();
		nav.AllDestinations = waypoints;
		// Starts at Waypoint3, (8, 0, 24), which lies about 4.5 units from BombTarget1 at (10, 0,
		// 28): the square root of 2² + 4².
		nav.currentDest = waypoints[2];
		nav.navAgent = nav.GetComponent<NavMeshAgent>();
		nav.Target = player1;
		nav.runAnim = Build.Motion("Run_Rifle");
		nav.myFlash = nav.transform.Find("Flash").gameObject;
		var idle = Enemy("EnemyIdle", enemyDead, -12, 32, true).AddComponent<ERG2AI>();
		idle.AllDestinations = waypoints;
		idle.currentDest = waypoints[0];
		idle.navAgent = idle.GetComponent<NavMeshAgent>();
		idle.StaticAnimations = new[] { Build.Motion("Idle"), Build.Motion("Fire_squat") };
		idle.runAnim = Build.Motion("Run_Rifle");
		idle.myFlash = idle.transform.Find("Flash").gameObject;
		// The shooter aims at Sniper2 and the walker is pointed at Waypoint2's object. Neither
		// gets the waypoint array.
		Enemy("EnemyShooter", enemyDead, 8, 18).AddComponent<EnemyRaycastShooterAI>().Player = sniper2;
		Enemy("EnemyWalker", enemyDead, 15, 40, true).AddComponent<tar>().targ = waypoints[1].gameObject;

		// One inactive camera, shared by all four bombers as their cutscene camera.
		var bomberCam = Build.Object("BomberCam", 0, 5, 0, active: false);
		bomberCam.AddComponent<Camera>();
		bomberCam.AddComponent<SecondayAngleSmoothFollow>();
		var explosionFx = Build.Prefab("Explosion");
		var bomberDead = Build.Prefab("BomberDead");
		// The bomb prefab carries the blast, which is given the explosion effect and the shared
		// dead body. Every bomber is handed this same prefab.
		var bomb = Build.Prefab("Bomb");
		var blast = bomb.AddComponent<explosion>();
		blast.Explosive = explosionFx;
		blast.EnemyDead = enemyDead;
		var bombTargets = new[] { Build.Object("BombTarget1", 10, 0, 28, "target"), Build.Object("BombTarget2", -10, 0, 28, "target") };
		foreach (var t in bombTargets)
			Build.Sphere(t);
		var safe = Build.Object("SafePoint", 0, 0, 50, "safe");
		Build.Sphere(safe);
		var bombers = new GameObject[4];
		for (int i = 0; i < bombers.Length; i++)
		{
			// i % 2 alternates the sides. Bomber and Bomber2 start at x 20 and aim at BombTarget1
			// at x 10; Bomber1 and Bomber3 start at x -20 and aim at BombTarget2 at x -10. All
			// four start inactive and tagged bomber.
			var b = Build.Object(i == 0 ? "Bomber" : "Bomber" + i, 20 - 40 * (i % 2), 0, 10, "bomber", false);
			Build.Sphere(b);
			b.AddComponent<Rigidbody>();
			b.AddComponent<NavMeshAgent>();
			b.AddComponent<AS_BulletHiter>();
			// Both entries are the same prefab, so KitBullet's random pick gives the same body
			// either way.
			b.AddComponent<Status>().deadbody = new[] { enemyDead, enemyDead };
			// Bomb_fit plays once over two seconds, and the same name goes to BomberAI as Bombfit.
			// Crouch and Run_Rifle loop.
			Build.Animations(b, Build.Motion("Bomb_fit", 2), Build.Motion("Crouch", 1, true), Build.Motion("Run_Rifle", 1, true));
			var rig = b;
			// Each bone is parented to the one before, giving the chain
			// Bip01/Bip01_Spine/Bip01_Spine1/Bip01_Spine2/Magnetic bomb prefab under the bomber.
			foreach (string bone in new[] { "Bip01", "Bip01_Spine", "Bip01_Spine1", "Bip01_Spine2", "Magnetic bomb prefab" })
				rig = Build.Object(bone, 0, 0, 0, parent: rig);
			var ai = b.AddComponent<BomberAI>();
			ai.Target = bombTargets[i % 2];
			ai.Target1 = safe;
			ai.Bomb = bomb;
			ai.Dead = bomberDead;
			ai.Bombfit = "Bomb_fit";
			ai.CutSceneCam = bomberCam;
			ai.Sniper1 = sniper1;
			ai.Sniper2 = sniper2;
			ai.Player1 = player1;
			ai.Player2 = player2;
			bombers[i] = b;
		}

		// p1, p2 and p3 are inactive objects at x -20, 0 and 20 along z 45, handed to the
		// cutscene.
		var p = new GameObject[3];
		for (int i = 0; i < p.Length; i++)
			p[i] = Build.Object("p" + (i + 1), -20 + 20 * i, 0, 45, active: false);
		// This second cutscene camera also starts inactive. It goes both to cutscene2 and to the
		// result window.
		var cutsceneCamera = Build.Object("CutsceneCamera", 0, 5, 0, active: false);
		cutsceneCamera.AddComponent<Camera>();
		cutsceneCamera.AddComponent<SecondayAngleSmoothFollow>();
		var cutscene = cutsceneCamera.AddComponent<cutscene2>();
		cutscene.Sniper1 = sniper1;
		cutscene.Sniper2 = sniper2;
		cutscene.Player1 = player1;
		cutscene.Player2 = player2;
		cutscene.fire1 = fire1;
		cutscene.fire2 = fire2;
		cutscene.music = music;
		cutscene.p1 = p[0];
		cutscene.p2 = p[1];
		cutscene.p3 = p[2];

		var controller = Build.Object("GameController", 0, 0, 0);
		var witch = controller.AddComponent<playerwitch>();
		witch.sniper1 = sniper1;
		witch.sniper2 = sniper2;
		witch.player1 = player1;
		witch.Player2 = player2;
		witch.Sniper1Icon = Build.Art("sniper1 icon");
		witch.Sniper2Icon = Build.Art("sniper2 icon");
		witch.Player1Icon = Build.Art("player1 icon");
		witch.Player2Icon = Build.Art("player2 icon");
		witch.Health = Build.Art("health bar");
		witch.dead = Build.Art("dead");
		var arrivals = controller.AddComponent<Activationcontroller>();
		arrivals.ExtraCover = Build.Object("ExtraCover", 0, 0, 12, active: false);
		arrivals.EnemyBarrier1 = Build.Object("EnemyBarrier1", -6, 0, 20, active: false);
		arrivals.EnemyBarrier2 = Build.Object("EnemyBarrier2", 6, 0, 20, active: false);
		var relays = controller.AddComponent<RFGactive>();
		relays.Relay1 = Build.Object("Relay1", -15, 0, 35, active: false);
		relays.Relay2 = Build.Object("Relay2", 0, 0, 35, active: false);
		relays.Relay3 = Build.Object("Relay3", 15, 0, 35, active: false);
		var release = controller.AddComponent<BombCheck>();
		// BombCheck receives the bombers in index order: Bomber, Bomber1, Bomber2, Bomber3.
		release.Bomberd = bombers[0];
		release.Bomber1d = bombers[1];
		release.Bomber2d = bombers[2];
		release.Bomber3d = bombers[3];
		controller.AddComponent<Controller>();
		var result = controller.AddComponent<LevelResultWindow>();
		result.missionFail = Build.Art("mission failed");
		result.missionSuc = Build.Art("mission succeeded");
		result.replay = Build.Art("replay");
		result.menu = Build.Art("menu");
		result.fire1 = fire1;
		result.fire2 = fire2;
		result.music = music;
		result.CutsceneCamera = cutsceneCamera;
		var pause = controller.AddComponent<pauseGame>();
		pause.btnPause = Build.Art("pause");
		pause.btnResume = Build.Art("resume");
		pause.btnRestart = Build.Art("restart");
		pause.btnMenu = Build.Art("menu");
		pause.paused = Build.Art("paused");
		pause.fire1 = fire1;
		pause.fire2 = fire2;
		pause.music = music;
		controller.AddComponent<pausecontroller>();
	}

	static GameObject Sniper(string name, float x, bool active, AS_ActionCamera action)
	{
		// Snipers carry the tag Player and a sphere collider. The Gun added here is the one
		// ZoomController holds and the one Game's zoom command finds on the active sniper.
		var sniper = Build.Object(name, x, 0, 0, "Player", active);
		Build.Sphere(sniper);
		sniper.AddComponent<Sniper_Health>();
		var zoom = sniper.AddComponent<ZoomController>();
		zoom.zoom = sniper.AddComponent<Gun>();
		sniper.AddComponent<AP_BulletFollowPreset>().ActionCam = action;
		return sniper;
	}

	/// <summary>A soldier: the camera tagged MainCamera, its three guns, the rocket, joystick and
	/// radar, and a body collider tagged Fps2 that enemy fire finds.</summary>
	static GameObject Soldier(string name, float x)
	{
		// Soldiers start inactive. Their three guns share one offset in front of the camera, and
		// only GunTT starts active.
		var soldier = Build.Object(name, x, 0, -2, "MainCamera", false);
		soldier.AddComponent<Camera>();
		soldier.AddComponent<Player2_Health>();
		Build.Sphere(Build.Object("Body", 0, 0, 0, "Fps2", parent: soldier));
		var gunTT = Build.Object("GunTT", 0.3f, -0.2f, 0.5f, parent: soldier);
		Build.Animations(gunTT, Build.Motion("TTFire", 0.3f), Build.Motion("TTReload", 1));
		var gunMachine = Build.Object("GunMachine", 0.3f, -0.2f, 0.5f, active: false, parent: soldier);
		Build.Animations(gunMachine, Build.Motion("Fire", 0.1f), Build.Motion("Reload", 1));
		var launcher = Build.Object("RL", 0.3f, -0.2f, 0.5f, active: false, parent: soldier);
		var rocket = Build.Object("Rocket", 0, 0, 1, parent: launcher);
		Build.Sphere(rocket, 0.2f);
		rocket.AddComponent<Rigidbody>().isKinematic = true;
		rocket.AddComponent<Bullet>();
		var breath = Build.Object("BreathAnim", 0, 0, 0, parent: soldier);
		Build.Animations(breath, Build.Motion("IdleBreath", 2, true));

		var properties = soldier.AddComponent<PlayerProperties>();
		properties.GunTT = gunTT;
		properties.GunMachine = gunMachine;
		properties.RL = launcher;
		var radar = soldier.AddComponent<Radar>();
		radar.centerObject = soldier.transform;
		radar.radarBG = Build.Art("radar");
		radar.blipChasing = Build.Art("blip");
		radar.blip = Build.Art("enemy blip");
		radar.blipSniper = Build.Art("sniper blip");
		var fire = soldier.AddComponent<PlayerFire>();
		properties.SPlayerRotation = fire;
		fire.SPlayerProperties = properties;
		fire.character = soldier.GetComponent<CharacterController>();
		fire.character.radius = 0.4f;
		fire.fpcScript = soldier.AddComponent<FirstPersonControl>();
		fire.radarScript = radar;
		// The same rocket object fills both rocket fields.
		fire.rlRocket = rocket;
		fire.rocket = rocket;
		// The particle object sits at z 1.2 under the launcher, just ahead of the rocket at z 1.
		fire.prefebRLPartical = Build.Object("RLParticle", 0, 0, 1.2f, active: false, parent: launcher);
		fire.JoystickBG = Build.Object("JoystickBG", 0, 0, 0, active: false, parent: soldier);
		fire.JoystickGameObj = Build.Object("Joystick", 0, 0, 0, active: false, parent: soldier);
		fire.JoystickGameObj.AddComponent<Joystick>();
		fire.touchPad = Build.Object("TouchPad", 0, 0, 0, active: false, parent: soldier);
		fire.bloodEffect = Build.Prefab("Blood");
		// These effect prefabs belong to this soldier only; the second soldier builds its own set.
		fire.EnemyDead = Build.Prefab("EnemyDead");
		fire.EnemyDeadBomb = Build.Prefab("EnemyDeadBomb");
		fire.metalEffect = Build.Prefab("MetalHit");
		fire.concreteEffect = Build.Prefab("ConcreteHit");
		fire.dirtEffect = Build.Prefab("DirtHit");
		fire.guiSkin = new GUISkin { customStyles = new GUIStyle[] { "label", "title", "text", "big", "ammo", "weapon" } };
		fire.FireSound = Build.Clip("machine gun");
		fire.TTFireSound = Build.Clip("pistol");
		fire.ReloadSound = Build.Clip("reload");
		fire.EmptyBurstSound = Build.Clip("empty");
		fire.RLFireSound = Build.Clip("rocket");
		fire.concreteSound = Build.Clip("concrete");
		return soldier;
	}

	/// <summary>An enemy soldier that a kit bullet kills, leaving the dead body.</summary>
	static GameObject Enemy(string name, GameObject dead, float x, float z, bool agent = false)
	{
		var enemy = Build.Object(name, x, 0, z, "Enemy");
		Build.Sphere(enemy);
		if (agent)
			enemy.AddComponent<NavMeshAgent>().speed = 3;
		enemy.AddComponent<AS_BulletHiter>();
		// With a single dead body, KitBullet's random pick always takes index 0.
		enemy.AddComponent<Status>().deadbody = new[] { dead };
		Build.Animations(enemy, Build.Motion("Run_Rifle", 1, true), Build.Motion("Shot_Rifle", 1, true), Build.Motion("Idle", 2), Build.Motion("Fire_squat", 2));
		Build.Object("Flash", 0, 1.5f, 0.5f, active: false, parent: enemy);
		return enemy;
	}

	/// <summary>A still target on the soldiers' line of fire, with the death animations the fire
	/// code plays on it.</summary>
	static GameObject Target(string name, float x, float z, string tag, params string[] deaths)
	{
		var target = Build.Object(name, x, 0, z, tag);
		Build.Sphere(target);
		// Targets with no death clips (HealthPack, StandingSniper, MetalDrum) get only the
		// collider. The others get a kinematic Rigidbody, which physics does not move, and
		// one-second clips named by deaths.
		if (deaths.Length == 0)
			return target;
		target.AddComponent<Rigidbody>().isKinematic = true;
		var clips = new AnimationClip[deaths.Length];
		for (int i = 0; i < deaths.Length; i++)
			clips[i] = Build.Motion(deaths[i], 1);
		Build.Animations(target, clips);
		return target;
	}
}
