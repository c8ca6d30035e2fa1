/*
 * Runs the player's weapons and HUD in a first-person shooter. OnGUI draws the crosshair, weapon
 * buttons, ammo counts and fire button each pass, and reads fire input from the F key or from
 * touches inside rectFire. Each accepted shot starts the CameraJerk coroutine, which spends ammo,
 * plays effects and calls checkHit. checkHit casts a ray from the centre of the main camera and
 * picks an impact effect or an enemy-death routine by the collider's tag. The three weapons share
 * SelWeapon, the cooldown stamps timeReload and DFireTime, and the RaycastHit field hit, which the
 * Hit methods read after checkHit fills it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerFire : MonoBehaviour
{
	public GameObject prefebFireEffect;

	public GameObject prefebMetal;

	public GameObject prefebWood;

	public GameObject prefebTerrain;

	public GameObject rlRocket;

	public GameObject prefebRLPartical;

	public GameObject gunFireFlamePos;

	public GameObject gunFireFlame;

	/// <summary>
	/// Holds the latest rocket clone spawned by CameraJerk; each shot overwrites it.
	/// </summary>
	private GameObject prefebRL;

	public GameObject prefabExplosion;

	public GameObject JoystickBG;

	public GameObject JoystickGameObj;

	public GameObject touchPad;

	public GameObject metalEffect;

	public GameObject concreteEffect;

	public GameObject dirtEffect;

	public GameObject bloodEffect;

	public GameObject prefabBuildingFire;

	public GameObject prefabBuildingSmoke;

	public GameObject wall1Effect;

	public GameObject EnemyDead;

	public GameObject EnemyDeadBomb;

	public GameObject rocket;

	private Vector2 touchDeltaPosition;

	public object y;

	public object x;

	public float speed = 0.8f;

	public int enemyPower = 2;

	/// <summary>
	/// Keyed by the Collider that was hit; the value is the number of hits that enemy still needs
	/// (see CountEnemyHit).
	/// </summary>
	private Hashtable enemyPowers = new Hashtable();

	/// <summary>
	/// Machine-gun rounds in the magazine; ReloadWeapon sets it back to 30.
	/// </summary>
	public int playerGunBurst = 30;

	/// <summary>
	/// Pistol rounds in the magazine; ReloadWeapon sets it back to 8. There is no reserve, which is
	/// why the HUD shows "/ ∞".
	/// </summary>
	public int DplayerGunBurst = 8;

	/// <summary>
	/// Rockets ready before the launcher reloads. At 1, every rocket shot runs the reload path in
	/// CameraJerk.
	/// </summary>
	public int rlGunBurst = 1;

	/// <summary>
	/// A whole-second Time.time stamp. Until it passes, the machine gun can't fire and changeWeapon
	/// won't show either gun.
	/// </summary>
	public int timeReload;

	/// <summary>
	/// The pistol fire checks require this to be at least zero; this class never assigns it.
	/// </summary>
	public int DtimeReload;

	/// <summary>
	/// Cooldown stamp read by the rocket launcher. The pistol branch of CameraJerk writes it too.
	/// </summary>
	public float DFireTime;

	/// <summary>
	/// Machine-gun reserve. Each reload takes 30, so 90 gives three refills: 30 + 3 × 30 = 120
	/// rounds before the gun stays empty.
	/// </summary>
	public int countReload = 90;

	/// <summary>
	/// Rockets left. Start sets it to 8 to match the "/ 8" HUD label.
	/// </summary>
	public int counterRL;

	/// <summary>
	/// Shared between checkHit, which writes it, and the Hit methods and BuildingFire, which read
	/// it. Those readers need checkHit to have run first.
	/// </summary>
	public RaycastHit hit;

	[System.NonSerialized]
	public static bool isSnipper;

	public bool isRL;

	public bool isReloadSec;

	public bool isReloadDef;

	public bool isReloadRL;

	[System.NonSerialized]
	public static bool isRocketFire;

	/// <summary>
	/// Set false while a touch is inside rectFire, so the fire button is drawn in its pressed,
	/// enlarged form.
	/// </summary>
	public bool istexFire = true;

	public GUIText uiText;

	public PlayerProperties SPlayerProperties;

	public AudioClip ReloadSound;

	public AudioClip FireSound;

	public AudioClip TTFireSound;

	public AudioClip EmptyBurstSound;

	public AudioClip RLFireSound;

	public AudioClip concreteSound;

	public AnimationClip aniFire;

	public AnimationClip aniReload;

	public AnimationClip aniGetHit;

	public AnimationClip hit1;

	public AnimationClip hit2;

	/// <summary>
	/// Read once, when the component is created. All layout is in units of SH, so it scales with
	/// screen height but does not follow later resizes.
	/// </summary>
	private float SW = Screen.width;

	private float SH = Screen.height;

	public GUISkin guiSkin;

	private Texture texPause;

	private Texture texFire;

	private Texture texSnipper;

	private Texture texRL;

	private Texture texDifGun;

	private Texture targetPointer;

	private Texture texDReload;

	private Texture clockBG;

	private Texture clockFG;

	private Texture texResume;

	private Texture texRestart;

	private Texture texMenu;

	private Texture texBG;

	private Texture checkpointClear;

	private Texture texZombie;

	private Texture texSecGun;

	private Texture pause;

	public GameObject cameraPos;

	public Vector3 cameraVec;

	public int WEAPON_TT = 1;

	public int WEAPON_GUN = 2;

	public int WEAPON_RL = 3;

	public int SelWeapon;

	[System.NonSerialized]
	public static float rotationSpeed = 130f;

	/// <summary>
	/// Touch area of the fire button, in touch coordinates with the origin at the bottom left. At
	/// SH = 1000 it spans y 100–316 from the bottom, close to the texture drawn at GUI y 700–916
	/// from the top.
	/// </summary>
	private Rect rectFire;

	public CharacterController character;

	public FirstPersonControl fpcScript;

	public Radar radarScript;

	public bool isPlayBirdsAudio;

	public bool isPlayCrowAudio;

	public bool isPlayWindCrossingAudio;

	public bool isbreathe;

	public PlayerFire()
	{
		SelWeapon = WEAPON_TT;
	}

	public virtual void Start()
	{
		// Starts the rocket count and the three self-repeating ambient audio timers, which first
		// fire after 1, 20 and 9 seconds.
		counterRL = 8;
		Invoke("ForBirdsAudio", 1);
		Invoke("ForCrowAudio", 20);
		Invoke("ForWindCrossingAudio", 9);
		SelWeapon = WEAPON_TT;
		// With SW = 1920 and SH = 1000 this gives x 1683, y 100, size 216, so the area hugs the
		// right edge.
		rectFire = new Rect(SW - SH * 0.237f, SH - SH * 0.9f, SH * 0.216f, SH * 0.216f);
		SPlayerProperties.loadPlayerProperties();
		loadResources();
		// OnGUI sets style 2 again on every pass, so the value set here only holds until the first
		// GUI pass.
		guiSkin.customStyles[0].fontSize = ((int)(SH * 0.035f));
		guiSkin.customStyles[1].fontSize = ((int)(SH * 0.055f));
		guiSkin.customStyles[2].fontSize = ((int)(SW * 0.05f));
	}

	public virtual void loadResources()
	{
		// Resources.Load returns null for a missing asset. targetPointer must load, because OnGUI
		// reads its width on every pass.
		texFire = ((Texture)(Resources.Load("texFire", typeof(Texture))));
		texSnipper = ((Texture)(Resources.Load("texSnipper", typeof(Texture))));
		texRL = ((Texture)(Resources.Load("texRL", typeof(Texture))));
		texSecGun = ((Texture)(Resources.Load("texSecGun", typeof(Texture))));
		texDifGun = ((Texture)(Resources.Load("texDifGun", typeof(Texture))));
		texSnipper = ((Texture)(Resources.Load("texSnipper", typeof(Texture))));
		targetPointer = ((Texture)(Resources.Load("targetPointer", typeof(Texture))));
		texBG = ((Texture)(Resources.Load("texBG", typeof(Texture))));
	}

	public virtual void Update()
	{
		// Flags breathing once health drops below 500. Nothing in this class clears the flag.
		if (!(PlayerProperties.playerHealth >= 500))
		{
			isbreathe = true;
		}
		if ((!SPlayerProperties.GunTT.animation.isPlaying && SelWeapon == WEAPON_TT))
		{
			float y = character.transform.position.y;
			Vector3 position = character.transform.position;
			position.y = y;
			character.transform.position = position;
		}
	}

	public virtual void OnGUI()
	{
		// Fire input is polled inside OnGUI, so pausing stops both the HUD and shooting. OnGUI can
		// run more than once per frame, so the fire checks below can run several times in one
		// frame.
		if (!pauseGame.isPaused)
		{
			GUI.skin = guiSkin;
			guiSkin.customStyles[2].fontSize = Screen.width / 40;
			guiSkin.customStyles[3].fontSize = Screen.width / 10;
			guiSkin.customStyles[4].fontSize = Screen.width / 50;
			guiSkin.customStyles[5].fontSize = Screen.width / 40;
			// The crosshair is drawn at half size. With a 128 px texture it is 64 px wide, and its
			// left edge sits at SW/2 − 34.6.
			GUI.DrawTexture(new Rect(SW / 2 - targetPointer.width / 3.7f, SH / 2 - targetPointer.height / 3.4f, targetPointer.width / 2, targetPointer.height / 2), targetPointer);
			DrawGamePlayGUI();
		}
	}

	public virtual void DrawPauseDialog()
	{
	}

	public virtual void DrawGamePlayGUI()
	{
		// The keyboard path repeats the touch path below with the same gates: weapon selected,
		// rounds left and no fire or reload animation playing.
		if (Input.GetKey(KeyCode.F))
		{
			// StartCoroutine runs CameraJerk up to its first yield at once. The Play call inside
			// it makes isPlaying true, which blocks a second shot in the same pass.
			if (SelWeapon == WEAPON_TT && DtimeReload >= 0 && DplayerGunBurst > 0 && !SPlayerProperties.GunTT.animation.isPlaying)
			{
				// Moves the player to Ignore Raycast before firing, so the centre-screen ray in
				// checkHit does not stop on the player's own collider. The pistol and machine-gun
				// branches of CameraJerk put the layer back to Default.
				gameObject.layer = 1;
				gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
				StartCoroutine(CameraJerk());
			}
			// Time.time must be past timeReload, so the machine gun stays silent for the whole
			// reload window.
			if (SelWeapon == WEAPON_GUN && !(Time.time <= timeReload) && countReload >= 0 && playerGunBurst > 0 && !SPlayerProperties.GunMachine.animation.isPlaying)
			{
				gameObject.layer = 1;
				gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
				StartCoroutine(CameraJerk());
			}
			if (SelWeapon == WEAPON_RL)
			{
				if (counterRL <= 0 && !(Time.time <= DFireTime))
				{
					// The empty click's cooldown is truncated to a whole second, so at Time.time
					// 12.7 the next click is allowed after 13. A shot waits a full second, as long
					// as the launcher's rocket stays hidden after it.
					DFireTime = ((int)(Time.time + 1));
					if (PlayerPrefs.GetString("SoundOn") == "True")
					{
						AudioSource.PlayClipAtPoint(EmptyBurstSound, transform.position);
					}
				}
				else
				{
					// The else branch also covers an empty launcher still in its cooldown, so this
					// check lets a rocket go only when counterRL > 0. For example, a shot at 5.2
					// blocks the next one until after 6.2.
					if (!(Time.time <= DFireTime))
					{
						DFireTime = Time.time + 1;
						StartCoroutine(CameraJerk());
					}
				}
			}
		}
		// Set on every pass, so isSnipper takes effect on the next GUI pass.
		if (isSnipper)
		{
			camera.fieldOfView = 10;
		}
		else
		{
			camera.fieldOfView = 40;
		}
		// Movement, radar, joystick and touch pad are switched on again on every pass while the
		// game is unpaused.
		fpcScript.enabled = true;
		radarScript.enabled = true;
		JoystickBG.SetActive(true);
		JoystickGameObj.SetActive(true);
		touchPad.SetActive(true);
		// The buttons stack by height: pistol at 0.27·SH, launcher at 0.42·SH, machine gun at
		// 0.575·SH. The labels below sit beside each of them.
		if (GUI.Button(new Rect(SH * 0.03f, SH * 0.27f, SH * 0.23f, SH * 0.116f), texDifGun, guiSkin.customStyles[5]))
		{
			SelWeapon = WEAPON_TT;
			changeWeapon();
		}
		if (GUI.Button(new Rect(SH * 0.03f, SH * 0.575f, SH * 0.23f, SH * 0.116f), texSecGun, guiSkin.customStyles[5]))
		{
			SelWeapon = WEAPON_GUN;
			changeWeapon();
		}
		if (GUI.Button(new Rect(SH * 0.03f, SH * 0.42f, SH * 0.23f, SH * 0.116f), texRL, guiSkin.customStyles[5]))
		{
			SelWeapon = WEAPON_RL;
			changeWeapon();
		}
		GUI.Label(new Rect(SH * 0.15f, SH * 0.34f, SH * 0.25f, SH * 0.25f), DplayerGunBurst + " / ∞", guiSkin.customStyles[4]);
		GUI.Label(new Rect(SH * 0.15f, SH * 0.48f, SH * 0.25f, SH * 0.25f), counterRL + " / 8", guiSkin.customStyles[4]);
		GUI.Label(new Rect(SH * 0.13f, SH * 0.645f, SH * 0.25f, SH * 0.25f), (playerGunBurst + " / ") + countReload, guiSkin.customStyles[4]);
		// Each touch inside rectFire tries a shot. Any touch outside it resets istexFire.
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
			{
				istexFire = false;
				if (SelWeapon == WEAPON_TT && DtimeReload >= 0 && DplayerGunBurst > 0 && !SPlayerProperties.GunTT.animation.isPlaying)
				{
					gameObject.layer = 1;
					gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
					StartCoroutine(CameraJerk());
				}
				if (SelWeapon == WEAPON_GUN && !(Time.time <= timeReload) && countReload >= 0 && playerGunBurst > 0 && !SPlayerProperties.GunMachine.animation.isPlaying)
				{
					gameObject.layer = 1;
					gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
					StartCoroutine(CameraJerk());
				}
				if (SelWeapon == WEAPON_RL)
				{
					if (counterRL <= 0 && !(Time.time <= DFireTime))
					{
						DFireTime = ((int)(Time.time + 1));
						if (PlayerPrefs.GetString("SoundOn") == "True")
						{
							AudioSource.PlayClipAtPoint(EmptyBurstSound, transform.position);
						}
					}
					else
					{
						if (!(Time.time <= DFireTime))
						{
							DFireTime = Time.time + 1;
							StartCoroutine(CameraJerk());
						}
					}
				}
				// Draws the pressed look, 5 px up and to the left and 0.02·SH larger: 236 px
				// instead of 216 px at SH = 1000.
				if (!istexFire)
				{
					istexFire = true;
					GUI.DrawTexture(new Rect(SW - SH * 0.237f - 5, SH * 0.7f - 5, SH * 0.236f, SH * 0.236f), texFire);
				}
				else
				{
					GUI.DrawTexture(new Rect(SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
				}
			}
			else
			{
				istexFire = true;
			}
		}
		// Draws the button at rest. After the loop istexFire is always true, so this takes the
		// normal size.
		if (!istexFire)
		{
			istexFire = true;
			GUI.DrawTexture(new Rect(SW - SH * 0.237f - 5, SH * 0.7f - 5, SH * 0.236f, SH * 0.236f), texFire);
		}
		else
		{
			GUI.DrawTexture(new Rect(SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), texFire);
		}
	}

	public virtual IEnumerator CameraJerk()
	{
		// Machine gun: the Fire animation plays, then a round is spent and the ray is cast.
		if (SelWeapon == WEAPON_GUN)
		{
			SPlayerProperties.GunMachine.animation.Play("Fire");
			if (MainMenu.soundbool)
			{
				AudioSource.PlayClipAtPoint(FireSound, transform.position);
			}
			if (playerGunBurst > 0)
			{
				playerGunBurst--;
				checkHit();
				// Sets the character's height to this object's height plus 0.05.
				float y = transform.position.y + 0.05f;
				Vector3 position = character.transform.position;
				position.y = y;
				character.transform.position = position;
			}
			gameObject.layer = LayerMask.NameToLayer("Default");
			// Reloads on its own once the magazine is empty and reserve remains. At zero reserve
			// the empty magazine blocks further fire.
			if (!(Time.time <= timeReload) && playerGunBurst <= 0 && countReload > 0)
			{
				ReloadWeapon();
			}
		}
		if (SelWeapon == WEAPON_TT)
		{
			// Truncates to whole seconds: at 12.7 the stamp becomes 13. This is the same stamp the
			// rocket launcher's cooldown reads.
			DFireTime = ((int)(Time.time + 0.5f));
			if (DplayerGunBurst > 0)
			{
				SPlayerProperties.GunTT.animation.Play("TTFire");
				if (MainMenu.soundbool)
				{
					AudioSource.PlayClipAtPoint(TTFireSound, transform.position);
				}
				checkHit();
				float y = transform.position.y;
				Vector3 position = character.transform.position;
				position.y = y;
				character.transform.position = position;
				// The round is spent after the ray. At zero, the reload refills to 8 at once, and
				// the TTReload animation then blocks fire until it ends.
				DplayerGunBurst--;
				if (DplayerGunBurst <= 0)
				{
					ReloadWeapon();
				}
			}
			gameObject.layer = 2;
			gameObject.layer = LayerMask.NameToLayer("Default");
		}
		if (SelWeapon == WEAPON_RL)
		{
			// The rocket is spent, the exhaust is shown and a clone of rlRocket is pushed along
			// this object's forward axis, with a slight sideways and upward offset.
			rocket.rigidbody.isKinematic = false;
			counterRL--;
			prefebRLPartical.gameObject.SetActive(true);
			prefebRL = ((GameObject)(Instantiate(rlRocket, rlRocket.transform.position, rlRocket.transform.rotation)));
			prefebRL.rigidbody.AddForce(transform.TransformDirection(new Vector3(-75, 75, 5000)));
			float y = transform.position.y + 0.035f;
			Vector3 position = character.transform.position;
			position.y = y;
			character.transform.position = position;
			if (rlGunBurst > 0)
			{
				checkHit();
				rlGunBurst--;
			}
			// With rlGunBurst at 1 this runs after every shot: the rocket model is hidden,
			// ReloadWeapon resets the burst, and the model reappears after one second.
			if (rlGunBurst <= 0)
			{
				rlRocket.gameObject.SetActive(false);
				ReloadWeapon();
				rocket.rigidbody.isKinematic = true;
				yield return new WaitForSeconds(1);
				rlRocket.gameObject.SetActive(true);
			}
			// Checked after the one-second wait, so an empty launcher hides the rocket model
			// again.
			if (counterRL == 0)
			{
				rlRocket.gameObject.SetActive(false);
			}
		}
	}

	public virtual void changeWeapon()
	{
		// Hides all three weapons first, so only the selected one is shown afterwards.
		SPlayerProperties.GunTT.SetActive(false);
		SPlayerProperties.GunMachine.SetActive(false);
		SPlayerProperties.RL.SetActive(false);
		isRL = false;
		if (SelWeapon == WEAPON_RL)
		{
			isRL = true;
			SPlayerProperties.RL.SetActive(true);
		}
		// During a machine-gun reload, choosing either gun leaves them both hidden, although
		// SelWeapon already holds the new choice. Only the two guns are stored in SelectedGun; the
		// launcher is not.
		if (SelWeapon == WEAPON_TT && !(Time.time <= timeReload))
		{
			PlayerPrefs.SetInt("SelectedGun", 1);
			PlayerPrefs.Save();
			SPlayerProperties.GunTT.SetActive(true);
		}
		if (SelWeapon == WEAPON_GUN && !(Time.time <= timeReload))
		{
			PlayerPrefs.SetInt("SelectedGun", 2);
			PlayerPrefs.Save();
			SPlayerProperties.GunMachine.SetActive(true);
		}
	}

	public virtual void ReloadWeapon()
	{
		if (SelWeapon == WEAPON_GUN)
		{
			if (PlayerPrefs.GetString("SoundOn") == "True")
			{
				AudioSource.PlayClipAtPoint(ReloadSound, transform.position);
			}
			SPlayerProperties.GunMachine.animation.Play("Reload");
			// Whole-second stamp: a reload at 12.7 blocks fire until after 16, about 3.3 seconds.
			timeReload = ((int)(Time.time + 4));
			isReloadSec = true;
			// The reserve drops by 30 and the magazine fills to 30, whatever reserve was left.
			countReload -= 30;
			playerGunBurst = 30;
		}
		if (SelWeapon == WEAPON_TT)
		{
			SPlayerProperties.GunTT.animation.Play("TTReload");
			DplayerGunBurst = 8;
		}
		if (SelWeapon == WEAPON_RL)
		{
			prefebRLPartical.gameObject.SetActive(false);
			rlGunBurst = 1;
		}
	}

	public virtual void checkHit()
	{
		// Aims through the centre of Camera.main's viewport, not through this object's own camera.
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		if (!Physics.Raycast(ray, out hit))
		{
			return;
		}
		// An else-if chain on the tag, so the first match wins. Tags not listed have no effect.
		if ((SelWeapon == WEAPON_TT || SelWeapon == WEAPON_GUN))
		{
			Debug.DrawLine(transform.position, hit.point, Color.red);
			print(hit.collider.tag);
			string hitTag = hit.collider.tag;
			if ((hitTag == "StaticEnemyRifle"))
			{
				HitStaticEnemyRifle();
			}
			else
			{
				// Enemy and bomber die from one hit. The collider's object is swapped for a corpse
				// prefab, which is removed after 3 seconds.
				if ((hitTag == "Enemy"))
				{
					print("hitted");
					GameObject deadBody = null;
					// A bomb child at this path selects the bomb corpse. Transform.Find returns
					// null when the path is missing.
					if (hit.collider.gameObject.transform.Find("Bip01/Bip01_Spine/Bip01_Spine1/Bip01_Spine2/Magnetic bomb prefab"))
					{
						deadBody = ((GameObject)(Instantiate(EnemyDeadBomb, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation)));
					}
					else
					{
						deadBody = ((GameObject)(Instantiate(EnemyDead, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation)));
					}
					GameObject bld = ((GameObject)(Instantiate(bloodEffect, hit.point, transform.rotation)));
					Destroy(bld, 0.5f);
					Destroy(hit.collider.gameObject);
					Destroy(deadBody, 3);
				}
				else
				{
					if ((hitTag == "bomber"))
					{
						print("hitted");
						GameObject deadBody = null;
						if (hit.collider.gameObject.transform.Find("Bip01/Bip01_Spine/Bip01_Spine1/Bip01_Spine2/Magnetic bomb prefab"))
						{
							deadBody = ((GameObject)(Instantiate(EnemyDeadBomb, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation)));
						}
						else
						{
							deadBody = ((GameObject)(Instantiate(EnemyDead, hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation)));
						}
						GameObject bld = ((GameObject)(Instantiate(bloodEffect, hit.point, transform.rotation)));
						Destroy(bld, 0.5f);
						Destroy(hit.collider.gameObject);
						Destroy(deadBody, 3);
					}
					else
					{
						if ((hitTag == "StaticEnemyGun"))
						{
							HitStaticEnemyGun();
						}
						else
						{
							// Patrol enemies use the rifle death routine.
							if ((hitTag == "PatrolEnemy"))
							{
								HitStaticEnemyRifle();
							}
							else
							{
								if ((hitTag == "SniperLyingEnemy"))
								{
									HitSniperLyingEnemy();
								}
								else
								{
									if ((hitTag == "SniperEnemy"))
									{
										HitSniperEnemy();
									}
									else
									{
										if ((hitTag == "Metal"))
										{
											GameObject impactt = ((GameObject)(Instantiate(metalEffect, hit.point, transform.rotation)));
											Destroy(impactt, 1);
										}
										else
										{
											if ((hitTag == "TankBody"))
											{
												GameObject impactt = ((GameObject)(Instantiate(metalEffect, hit.point, transform.rotation)));
												Destroy(impactt, 1);
											}
											else
											{
												if ((hitTag == "Concrete"))
												{
													GameObject impactt = ((GameObject)(Instantiate(concreteEffect, hit.point, transform.rotation)));
													Destroy(impactt, 0.7f);
													if (MainMenu.soundbool)
													{
														AudioSource.PlayClipAtPoint(concreteSound, transform.position);
													}
												}
												else
												{
													if ((hitTag == "Building"))
													{
														GameObject impactt = ((GameObject)(Instantiate(concreteEffect, hit.point, transform.rotation)));
														Destroy(impactt, 0.7f);
														if (MainMenu.soundbool)
														{
															AudioSource.PlayClipAtPoint(concreteSound, transform.position);
														}
													}
													else
													{
														if ((hitTag == "Dirt"))
														{
															GameObject impactt = ((GameObject)(Instantiate(dirtEffect, hit.point, transform.rotation)));
															Destroy(impactt, 1);
														}
														else
														{
															if ((hitTag == "Health"))
															{
																// Restores health to just under 1000, well above the
																// 500 breathing threshold in Update, and hides the
																// pickup.
																PlayerProperties.playerHealth = 999.9999f;
																hit.collider.gameObject.SetActive(false);
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		if (SelWeapon == WEAPON_RL)
		{
			Debug.DrawLine(transform.position, hit.point, Color.red);
			string rocketHitTag = hit.collider.tag;
			if ((rocketHitTag == "wall1"))
			{
				return;
			}
			if ((rocketHitTag == "wall2"))
			{
				return;
			}
			if ((rocketHitTag == "wall3"))
			{
				return;
			}
			if ((rocketHitTag == "TankBody"))
			{
				return;
			}
		}
	}

	public virtual IEnumerator Load()
	{
		// Shows the device's large activity spinner. This method does not stop it.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0);
	}

	/// <summary>
	/// Each enemy keeps its own count in enemyPowers, starting at 2, so two hits on the same enemy
	/// trigger its death. enemyPower is set to the count of the enemy just hit.
	/// </summary>
	private void CountEnemyHit()
	{
		// A hit can't go past zero, because at zero the Hit methods disable the collider, and
		// raycasts skip disabled colliders.
		enemyPower = (enemyPowers.ContainsKey(hit.collider) ? (int)enemyPowers[hit.collider] : 2) - 1;
		enemyPowers[hit.collider] = enemyPower;
	}

	public virtual void HitStaticEnemyRifle()
	{
		GameObject bld = ((GameObject)(Instantiate(bloodEffect, hit.point, transform.rotation)));
		Destroy(bld, 0.5f);
		CountEnemyHit();
		// At zero the collider is disabled so later rays pass through the dying body.
		// Random.Range(0, 2) returns 0 or 1, choosing between two death animations.
		if (enemyPower == 0)
		{
			hit.collider.enabled = false;
			int value = Random.Range(0, 2);
			if (value == 1)
			{
				if (MainMenu.soundbool)
				{
					hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
				}
				hit.collider.animation["Daying_on_back"].speed = 0.5f;
				hit.collider.gameObject.animation.Play("Daying_on_back");
				// Freezes every axis so the body stays put while the death animation plays. It is
				// then removed after 2.3 or 3.55 seconds, depending on the animation.
				hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
				Destroy(hit.collider.gameObject, 2.3f);
			}
			else
			{
				if (MainMenu.soundbool)
				{
					hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
				}
				hit.collider.animation["Daying_on_belt"].speed = 0.4f;
				hit.collider.gameObject.animation.Play("Daying_on_belt");
				hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
				Destroy(hit.collider.gameObject, 3.55f);
			}
			// Resets only the shared field. The per-enemy count in enemyPowers is left as it is.
			enemyPower = 2;
		}
	}

	public virtual void HitStaticEnemyGun()
	{
		GameObject bld = ((GameObject)(Instantiate(bloodEffect, hit.point, transform.rotation)));
		Destroy(bld, 0.5f);
		CountEnemyHit();
		// Same two-hit rule as the rifle enemy, using the machine-gunner death clips; the belt
		// clip runs at 0.8 speed.
		if (enemyPower == 0)
		{
			hit.collider.enabled = false;
			int value = Random.Range(0, 2);
			if (value == 1)
			{
				if (MainMenu.soundbool)
				{
					hit.collider.gameObject.animation["MG_Die_on_back"].layer = 3;
				}
				hit.collider.animation["MG_Die_on_back"].speed = 0.5f;
				hit.collider.gameObject.animation.Play("MG_Die_on_back");
				hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
				Destroy(hit.collider.gameObject, 2.3f);
			}
			else
			{
				if (MainMenu.soundbool)
				{
					hit.collider.gameObject.animation["MG_Die_on_belt"].layer = 4;
				}
				hit.collider.animation["MG_Die_on_belt"].speed = 0.8f;
				hit.collider.gameObject.animation.Play("MG_Die_on_belt");
				hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
				Destroy(hit.collider.gameObject, 3.55f);
			}
			enemyPower = 2;
		}
	}

	public virtual void HitSniperLyingEnemy()
	{
		GameObject bld = ((GameObject)(Instantiate(bloodEffect, hit.point, transform.rotation)));
		Destroy(bld, 0.5f);
		CountEnemyHit();
		// A single slow death animation at 0.2 speed; the body is removed after 2 seconds.
		if (enemyPower == 0)
		{
			hit.collider.enabled = false;
			if (MainMenu.soundbool)
			{
				hit.collider.gameObject.animation["Daying_lying"].layer = 3;
			}
			hit.collider.animation["Daying_lying"].speed = 0.2f;
			hit.collider.gameObject.animation.Play("Daying_lying");
			hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			Destroy(hit.collider.gameObject, 2);
			enemyPower = 2;
		}
	}

	public virtual void HitSniperEnemy()
	{
		GameObject bld = ((GameObject)(Instantiate(bloodEffect, hit.point, transform.rotation)));
		Destroy(bld, 0.5f);
		CountEnemyHit();
		// Removed at once on the second hit, with no death animation.
		if (enemyPower == 0)
		{
			hit.collider.enabled = false;
			Destroy(hit.collider.gameObject);
			enemyPower = 2;
		}
	}

	public virtual void BuildingFire()
	{
		// Spawns at the collider's transform, not at the hit point, so it needs a fresh hit.
		Instantiate(prefabBuildingSmoke, hit.collider.transform.position, hit.collider.transform.rotation);
		Instantiate(prefabBuildingFire, hit.collider.transform.position, hit.collider.transform.rotation);
	}

	public virtual void ForBirdsAudio()
	{
		// Raises the flag, then schedules itself again, so the flag is set every 15 seconds. This
		// class never clears it.
		isPlayBirdsAudio = true;
		Invoke("ForBirdsAudio", 15);
	}

	public virtual void ForCrowAudio()
	{
		isPlayCrowAudio = true;
		Invoke("ForCrowAudio", 20);
	}

	public virtual void ForWindCrossingAudio()
	{
		isPlayWindCrossingAudio = true;
		Invoke("ForWindCrossingAudio", 9);
	}

	public virtual void GameEndWrongly()
	{
		// Sets health to zero.
		PlayerProperties.playerHealth = 0;
	}

	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume, float distance)
	{
		// Creates a temporary object with its own AudioSource, destroyed after the clip's length.
		// When sound is on, the clip also plays as a one-shot at volume scale 2 on this object's
		// AudioSource. The source is returned even when nothing was played.
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.minDistance = distance;
		if (MainMenu.soundbool)
		{
			source.Play();
			audio.PlayOneShot(clip, 2);
		}
		Destroy(go, clip.length);
		return source;
	}

	public virtual void Main()
	{
	}
}
