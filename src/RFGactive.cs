using UnityEngine;

public class RFGactive : MonoBehaviour
{
	public GameObject Relay1;
	public GameObject Relay2;
	public GameObject Relay3;
	// Use this for initialization
	void Start ()
	{
		// All three relays switch on 17 seconds after start; each must be assigned.
		Invoke ("actv",17f);
	}
	
	// Update is called once per frame
	void Update ()
	{	
		
	}

	void actv()
	{
		Relay1.SetActive(true);
		Relay2.SetActive(true);
		Relay3.SetActive(true);
	}
}
