/*
 * Holds atlas textures, an atlas and a building. Start only prints a fixed message.
 */
using UnityEngine;

public class texpacker : MonoBehaviour {
	public Texture2D[] atlasTextures;
	public Texture2D atlas;
	public GameObject building;
	
	// Use this for initialization
	void Start () {
		print("dariooo");
	}
}
