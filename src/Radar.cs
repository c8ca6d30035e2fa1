/*
 * Draws a heading-up radar in the immediate-mode GUI: a square background at mapCenter and a blip
 * for each object that carries one of seven tags. Each blip is placed by the object's distance and
 * bearing from centerObject. Start sizes and anchors the map once from the screen size and
 * radarLocation. OnGUI then draws the background and calls the tag helpers, each of which finds
 * its objects and hands them to drawBlip with a texture. ExecuteInEditMode lets this also run in
 * the editor.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class Radar : MonoBehaviour
{
    public Texture blip;
    public Texture blipChasing;
    public Texture blipSniper;
    public Texture radarBG;
    public Texture radarBG1;
    public Texture radarBG2;
    public Texture radarBG3;
    public Texture radarBG4;
    public Transform centerObject;
    /// <summary>
    /// World-to-pixel factor for blip offsets: at 0.3, an object 10 units away sits 3 pixels from
    /// the center.
    /// </summary>
    public float mapScale;
    public int mapSizePercent;
    public bool checkAIscript;
    public string enemyTag;
    public string playerTag;
    public radarLocationValues radarLocation;
    private float mapWidth;
    private float mapHeight;
    private Vector2 mapCenter;
    public Vector2 mapCenterCustom;
    /// <summary>
    /// Divisors of the map or screen size used in setMapLocation. The center anchors also divide
    /// Screen.width by this, so at 2.5 a topCenter radar sits at 40 percent of the width.
    /// </summary>
    private float mapDrawPositionX;
    private float mapDrawPositionY;

    public Radar()
    {
        this.mapScale = 0.3f;
        this.mapSizePercent = 15;
        this.checkAIscript = true;
        this.enemyTag = "Enemy";
        this.playerTag = "Capsule";
        this.radarLocation = radarLocationValues.bottomLeft;
        this.mapDrawPositionX = 2.5f;
        this.mapDrawPositionY = 1.5f;
    }

    public virtual void Start()
    {
        this.setMapLocation();
    }

    public virtual void OnGUI()
    {
        float mapCalX = (this.centerObject.position.x * this.mapScale);
        float mapCalZ = (this.centerObject.position.z * this.mapScale);
        // The background is drawn first so the blips from the helpers below land on top of it.
        GUI.DrawTexture(new Rect(
            this.mapCenter.x - (this.mapWidth / 2), 
            this.mapCenter.y - (this.mapHeight / 2), 
            this.mapWidth, 
            this.mapHeight), this.radarBG);
        // Objects tagged MainCamera and each enemy tag get blips on each GUI pass.
        this.DrawBlipsForPlayer();
        this.DrawBlipsForSniperEnemy();
        this.DrawBlipsForPatrolEnemy();
        this.DrawBlipsForStaticEnemyGun();
        this.DrawBlipsForStaticEnemyRifle();
        this.DrawBlipsForSniperLyingEnemy();
        this.DrawBlipsForTankBody();
    }

    // Script exposed to other objects
    public virtual void drawBlip(GameObject go, Texture aTexture)
    {
        // Turns the object's world offset from centerObject into a pixel offset from mapCenter,
        // rotated by the center's yaw. Height is ignored except in the distance, which uses all
        // three axes.
        Vector3 mapPosition = centerObject.position;
        Vector3 enemyPosition = go.transform.position;
        MonoBehaviour.print("Center position : " + mapPosition + "Extart position : " + enemyPosition);
        var distance = Vector3.Distance(mapPosition, enemyPosition);
        var dx = mapPosition.x - enemyPosition.x;
        var dz = mapPosition.z - enemyPosition.z;
        // This is the bearing of the center as seen from the object, shifted by 270 degrees and by
        // the center's yaw. Worked example: center at the origin with yaw 0 and an object at z =
        // 10. Atan2(0, -10) is 180, so angle is -90, offsetX is 0 and offsetY is -10 × 0.3 = -3.
        // That puts the blip three pixels above the center, since GUI y grows downward. An object
        // at x = 10 gives angle -360 and a blip 3 pixels to the right.
        var angle = (Mathf.Atan2(dx, dz) * Mathf.Rad2Deg) - 270 - centerObject.eulerAngles.y;
        var offsetX = distance * Mathf.Cos(angle * Mathf.Deg2Rad);
        var offsetY = distance * Mathf.Sin(angle * Mathf.Deg2Rad);
        offsetX = offsetX * mapScale;
        offsetY = offsetY * mapScale;
        // The cull radius is half the map width in pixels, converted back to world units. At 1000
        // px wide and 15 percent, mapWidth is 150, so the radius is 75 / 0.3 = 250 units. The 6×6
        // blip's top-left corner, not its middle, sits at the offset point.
        if (distance <= (this.mapWidth * 0.5f) / this.mapScale)
        {
            GUI.DrawTexture(new Rect(this.mapCenter.x + offsetX, this.mapCenter.y + offsetY, 6, 6), aTexture);
        }
    }

    // Script exposed to other objects
    public virtual void DrawBlipsForSniperEnemy()
    {
        // Searches the scene on each GUI pass. FindGameObjectsWithTag throws if the tag is not
        // defined in the project, so each of the seven tags must exist.
        GameObject[] go = GameObject.FindGameObjectsWithTag("SniperEnemy");
        for (int i = 0; i < go.Length; i++)
        {
            this.drawBlip(go[i], this.blipSniper);
        }
    }

    // Script exposed to other objects
    public virtual void DrawBlipsForPlayer()
    {
        // A MainCamera-tagged centerObject would get a blip too, at zero distance, so its corner
        // lands on mapCenter.
        GameObject[] go = GameObject.FindGameObjectsWithTag("MainCamera");
        for (int i = 0; i < go.Length; i++)
        {
            this.drawBlip(go[i], this.blipChasing);
        }
    }

    // Script exposed to other objects
    public virtual void DrawBlipsForPatrolEnemy()
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("PatrolEnemy");
        for (int i = 0; i < go.Length; i++)
        {
            this.drawBlip(go[i], this.blip);
        }
    }

    // Script exposed to other objects
    public virtual void DrawBlipsForStaticEnemyGun()
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("StaticEnemyGun");
        for (int i = 0; i < go.Length; i++)
        {
            this.drawBlip(go[i], this.blip);
        }
    }

    // Script exposed to other objects
    public virtual void DrawBlipsForStaticEnemyRifle()
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("StaticEnemyRifle");
        for (int i = 0; i < go.Length; i++)
        {
            this.drawBlip(go[i], this.blip);
        }
    }

    // Script exposed to other objects
    public virtual void DrawBlipsForSniperLyingEnemy()
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("SniperLyingEnemy");
        for (int i = 0; i < go.Length; i++)
        {
            this.drawBlip(go[i], this.blipSniper);
        }
    }

    // Script exposed to other objects
    public virtual void DrawBlipsForTankBody()
    {
        GameObject[] go = GameObject.FindGameObjectsWithTag("TankBody");
        for (int i = 0; i < go.Length; i++)
        {
            this.drawBlip(go[i], this.blip);
        }
    }

    // Script exposed to other objects
    public virtual void setMapLocation()
    {
        // The size comes from the screen width only, and the map is square: a 1000 px wide screen
        // at the default 15 percent gives 150 × 150. This runs only from Start, so later changes
        // in screen size are missed unless it is called again.
        this.mapWidth = Screen.width * this.mapSizePercent / 100f;
        this.mapHeight = this.mapWidth;
        if (this.radarLocation == radarLocationValues.topLeft)
        {
            // mapDrawPositionY only sets the top-left and top-right heights; every other anchor
            // divides by mapDrawPositionX.
            this.mapCenter = new Vector2(this.mapWidth / this.mapDrawPositionX, this.mapHeight / this.mapDrawPositionY);
        }
        else
        {
            if (this.radarLocation == radarLocationValues.topCenter)
            {
                this.mapCenter = new Vector2(Screen.width / this.mapDrawPositionX, this.mapHeight / this.mapDrawPositionX);
            }
            else
            {
                if (this.radarLocation == radarLocationValues.topRight)
                {
                    this.mapCenter = new Vector2(Screen.width - this.mapWidth / this.mapDrawPositionX, this.mapHeight / this.mapDrawPositionY);
                }
                else
                {
                    if (this.radarLocation == radarLocationValues.middleLeft)
                    {
                        this.mapCenter = new Vector2(this.mapWidth / this.mapDrawPositionX, Screen.height / this.mapDrawPositionX);
                    }
                    else
                    {
                        if (this.radarLocation == radarLocationValues.middleCenter)
                        {
                            this.mapCenter = new Vector2(Screen.width / this.mapDrawPositionX, Screen.height / this.mapDrawPositionX);
                        }
                        else
                        {
                            if (this.radarLocation == radarLocationValues.middleRight)
                            {
                                this.mapCenter = new Vector2(Screen.width - this.mapWidth / this.mapDrawPositionX, Screen.height / this.mapDrawPositionX);
                            }
                            else
                            {
                                if (this.radarLocation == radarLocationValues.bottomLeft)
                                {
                                    // This is the default anchor. With a 150 px map the center is
                                    // 150 / 2.5 = 60 px from the left edge and 60 px above the
                                    // bottom.
                                    this.mapCenter = new Vector2(this.mapWidth / this.mapDrawPositionX, Screen.height - this.mapHeight / this.mapDrawPositionX);
                                }
                                else
                                {
                                    if (this.radarLocation == radarLocationValues.bottomCenter)
                                    {
                                        this.mapCenter = new Vector2(Screen.width / this.mapDrawPositionX, Screen.height - this.mapHeight / this.mapDrawPositionX);
                                    }
                                    else
                                    {
                                        if (this.radarLocation == radarLocationValues.bottomRight)
                                        {
                                            this.mapCenter = new Vector2(Screen.width - this.mapWidth / this.mapDrawPositionX, Screen.height - this.mapHeight / this.mapDrawPositionX);
                                        }
                                        else
                                        {
                                            if (this.radarLocation == radarLocationValues.custom)
                                            {
                                                // Custom uses mapCenterCustom as given, in GUI
                                                // pixels from the top-left corner.
                                                this.mapCenter = this.mapCenterCustom;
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

    public void Main()
    {
    }
}
