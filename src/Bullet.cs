using UnityEngine;

public class Bullet : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Any collision removes the bullet, whatever it hits.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		Destroy(gameObject);
	}
}
