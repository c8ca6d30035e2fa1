using UnityEngine;

public class Activationcontroller : MonoBehaviour
{

    public GameObject ExtraCover;
    public GameObject EnemyBarrier1;
    public GameObject EnemyBarrier2;
	// Use this for initialization
	void Start ()
	{
		// Cover and both barriers appear together 15 seconds after start; any left unassigned are
		// skipped.
		Invoke ("actv",15f);
	}
	
	// Update is called once per frame
	void Update ()
	{	
	
	}
	void actv()
	{
		if (ExtraCover)
		{
			ExtraCover.SetActive(true);
		}
		if (EnemyBarrier1)
		{
			EnemyBarrier1.SetActive(true);
		}
		if (EnemyBarrier2)
		{
			EnemyBarrier2.SetActive(true);
		}
	}
}
