using UnityEngine;

public class tar : MonoBehaviour {
public GameObject targ;
	// Use this for initialization
	void Start () {
		
		// The destination is set once, so a target that moves later is not followed.
		gameObject.GetComponent<NavMeshAgent>().SetDestination(targ.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
