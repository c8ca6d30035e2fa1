/*
 * Activates four assigned objects one by one, twenty, thirty, forty and fifty seconds after Start,
 * each through its own delayed call.
 */
using UnityEngine;

public class BombCheck : MonoBehaviour
{
    public GameObject Bomberd;
    public GameObject Bomber1d;
    public GameObject Bomber2d;
    public GameObject Bomber3d;
	// Use this for initialization
	void Start ()
	{
		// Each delay counts from Start in scaled game time, so a lower Time.timeScale pushes these
		// activations later.
		Invoke ("actv",20f);
        Invoke ("actv1",30f);
        Invoke ("actv2",40f);
        Invoke ("actv3",50f);
	}
	
	// Update is called once per frame
	void Update ()
	{	
	
	}
    void actv()
    {
        if (Bomberd!=null)
        {
            Bomberd.SetActive(true);
        }
	}
	    void actv1()
    {
        if (Bomber1d!=null)
        {
            Bomber1d.SetActive(true);
        }
	}
	    void actv2()
    {
        if (Bomber2d!=null)
        {
            Bomber2d.SetActive(true);
        }
	}
			    void actv3()
    {
        if (Bomber3d!=null)
        {
            Bomber3d.SetActive(true);
        }
	}
}
