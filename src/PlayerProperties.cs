using System;
using UnityEngine;

/// <summary>
/// Holds the player's ammo, armour, grenades and health, and shows the weapon chosen in
/// PlayerPrefs.
/// </summary>
[Serializable]
public class PlayerProperties : MonoBehaviour
{
    public PlayerFire SPlayerRotation;
    public GameObject GunTT;
    public GameObject GunMachine;
    public GameObject RL;
    public int playerAmmos;
    public int playerArmorPower;
    public int playerGernadesHave;
    [NonSerialized]
    public static float playerHealth;
    public virtual void Start()
    {
        this.playerAmmos = 30;
        this.playerArmorPower = 0;
        this.playerGernadesHave = 0;
        playerHealth = 1000;
    }

    public virtual void Update()
    {
        // In the Windows editor both branches are skipped, so neither the log nor the idle
        // breathing animation runs there.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
        }
        else if (Joystick.isPlayerMoveActive)
        {
            MonoBehaviour.print("true");
        }
        else
        {
            MonoBehaviour.print("false");
            // Looked up by name on every frame the player stands still, so the scene must contain
            // an active object named BreathAnim with an animation.
            GameObject.Find("BreathAnim").animation.Play("IdleBreath");
        }
    }

    // Script exposed to other objects
    public virtual void resetPlayerProperties()
    {
        this.playerAmmos = 30;
        this.playerArmorPower = 0;
        this.playerGernadesHave = 0;
        playerHealth = 1000;
    }

    // Script exposed to other objects
    public virtual void savePlayerProperties()
    {
        MonoBehaviour.print("savePlayerProperties");
    }

    // Script exposed to other objects
    public virtual void loadPlayerProperties()
    {
        // Any other stored value takes the last branch, including the 0 returned for a missing
        // key. That branch selects and saves 1, the pistol, so the next load takes the first branch.
        if (PlayerPrefs.GetInt("SelectedGun") == 1)
        {
            this.SPlayerRotation.SelWeapon = this.SPlayerRotation.WEAPON_TT;
            this.GunTT.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("SelectedGun") == 2)
        {
            this.SPlayerRotation.SelWeapon = this.SPlayerRotation.WEAPON_GUN;
            this.GunMachine.SetActive(true);
            this.GunTT.SetActive(false);
        }
        else
        {
            this.SPlayerRotation.SelWeapon = this.SPlayerRotation.WEAPON_TT;
            PlayerPrefs.SetInt("SelectedGun", 1);
            PlayerPrefs.Save();
        }
    }

    public void Main()
    {
    }
}
