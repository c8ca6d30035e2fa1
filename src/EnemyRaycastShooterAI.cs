/*
 * Each frame, casts a ray toward the assigned player and takes one health point from whatever
 * "Fps2" or "Player" object it hits first, only while the action camera exists with its Camera
 * disabled.
 */
using UnityEngine;

public class EnemyRaycastShooterAI : MonoBehaviour {

	public GameObject Player;

	void Start () {
		if (Player !=null) {
						transform.LookAt (Player.transform.position);
		}
	}
	
	void Update () {
				if (Player != null && Player.activeInHierarchy==true && GameObject.Find("AS_ActionCamera") && GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled==false) {
						// Rays start 1.75 units above the pivot and reach at most 500 units, so
						// anything nearer than the player blocks the hit.
						Vector3 dir = (Player.transform.position - (transform.position + new Vector3 (0, 1.75f, 0))).normalized;
						RaycastHit hit;
						if (Physics.Raycast (transform.position + new  Vector3 (0, 1.75f, 0), dir, out hit, 500)) {
								Debug.DrawLine (transform.position + new Vector3 (0, 1.75f, 0), hit.point, Color.blue);
								if (hit.collider.tag == "Fps2") {
										hit.collider.gameObject.transform.root.gameObject.GetComponent<Player2_Health> ().P_Health--;	
								} else if (hit.collider.tag == "Player") {
										hit.collider.gameObject.GetComponent<Sniper_Health> ().Health--;	
								}
						}		

				}

	}
}
