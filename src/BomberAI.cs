/*
 * Walks a bomber to its target, plants a bomb there and sends it to a flee point. The first touch
 * of a "target" object stops it and schedules the bomb at five seconds, the flee order at seven
 * and, when allowed, a camera sequence at six. The static CutScene flag is shared by all bombers,
 * so only one sequence runs at a time. That sequence hides the other bombers and the active
 * player, then restores them and destroys this bomber.
 */
using UnityEngine;

public class BomberAI : MonoBehaviour
{
    public GameObject Target;
    public GameObject Target1;
    public GameObject Bomb;
    private GameObject Bomb1;
    public GameObject Dead;
    private bool Check = true;
    public static bool CutScene = false;
    public string Bombfit;
    public GameObject OBomber;
    public GameObject CutSceneCam;
    public GameObject[] bombers;
	public GameObject Sniper1;
	public GameObject Sniper2;
	public GameObject Player1;
	public GameObject Player2;
	public GameObject CurrentPlayer;
    // Use this for initialization
    void Start ()
    {
        // Statics keep their values across scene loads, so both flags are reset here each time a
        // bomber starts.
        CutScene = false;
        Controller.Colsn = false;
        gameObject.GetComponent<NavMeshAgent>().SetDestination(Target.transform.position);
    }
    /// <summary>
    /// Gives the walk order again when the bomber is reactivated after a cutscene hid it: to its
    /// target, or to the flee point once it has touched the target.
    /// </summary>
    void OnEnable()
    {
        gameObject.GetComponent<NavMeshAgent>().SetDestination((Check ? Target : Target1).transform.position);
    }
    // Update is called once per frame
    void Update()
    {
       
    }  
    void OnCollisionEnter(Collision collision)
    {
       if(collision.gameObject.tag == "target" && Check == true)
        {
            Controller.Colsn = true;
            // Controller.Colsn stays true for one second, then ColsnFalse clears it.
            Invoke("ColsnFalse", 1f);
            Destroy(this.rigidbody);
          gameObject.GetComponent<NavMeshAgent>().Stop(true);
            animation.CrossFade (Bombfit, 0.5f);
            Check = false;
            Invoke("DestinationChange", 7f);
          Invoke("BombPlace", 5f);

            // A sequence starts only when no bomber's sequence is running and the action camera
            // exists with its Camera disabled.
            if (CutScene == false && GameObject.Find("AS_ActionCamera"))
            {
			    if (GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled == false)
                {
				    Invoke("cutScene",6);
                    CutScene = true;
				    Time.timeScale = 0.7f;
			    }
            }
			
        }
       // After the flee order, touching a "safe" object ends the run crouched and stationary.
       if(collision.gameObject.tag == "safe" && Check == false)
        {
            animation.CrossFade ("Crouch", 0.5f);
            gameObject.GetComponent<NavMeshAgent>().Stop(true);
            Destroy(this.rigidbody);
        }
    }
    void DestinationChange()
    {
       gameObject.GetComponent<NavMeshAgent>().Resume();
       animation.CrossFade ("Run_Rifle", 0.5f);
        if (gameObject.activeInHierarchy == true)
        {
          gameObject.GetComponent<NavMeshAgent>().SetDestination (Target1.transform.position);
        }
      
       gameObject.AddComponent<Rigidbody>();
    }
	
	void BombPlace()
	{
	    if(OBomber!=null)
        {
            Destroy(OBomber);
        }
        
        Destroy(gameObject.transform.Find("Bip01/Bip01_Spine/Bip01_Spine1/Bip01_Spine2/Magnetic bomb prefab").gameObject);
        for (int i = 0, j = this.gameObject.GetComponent<Status>().deadbody.Length; i < j; i++)
        {
            this.gameObject.GetComponent<Status>().deadbody[i] = Dead;

        }

        // The bomb appears half a unit off the target's pivot, at x -0.5 and z +0.5, then turns
        // 180 degrees about the vertical axis.
        Bomb1 = Instantiate(Bomb, Target.transform.position + new Vector3(-0.5f, 0f, 0.5f), Quaternion.identity) as GameObject;
		Bomb1.transform.Rotate (0f, 180f ,0f);
	}
	
    void cutScene()
    {
        // Retagging first keeps this bomber out of the "bomber" search below, so it stays visible
        // while the rest are hidden.
        gameObject.tag = "thisbomber";
        bombers = GameObject.FindGameObjectsWithTag("bomber");
        for (int i = 0; i < bombers.Length; i++)
        {
            bombers[i].SetActive(false);
        }
		// Only the first active one of these four, in this order, is hidden and later shown again.
		if(Sniper1!=null && Sniper1.activeInHierarchy==true)
		{
			CurrentPlayer =Sniper1; 
		}
		else if(Sniper2!=null && Sniper2.activeInHierarchy==true)
		{
			CurrentPlayer =Sniper2; 
		}
		else if(Player1!=null && Player1.activeInHierarchy==true)
		{
			CurrentPlayer =Player1; 
		}
		else if(Player2!=null && Player2.activeInHierarchy==true)
		{
			CurrentPlayer =Player2; 
		}
		if(CurrentPlayer!=null)
		{
			CurrentPlayer.SetActive(false);
		}
        CutSceneCam.SetActive(true);
        if (CutSceneCam.GetComponent<MimeVex.SecondayAngleSmoothFollow>().enabled == false)
        {
            CutSceneCam.GetComponent<MimeVex.SecondayAngleSmoothFollow>().enabled = true;
        }
         CutSceneCam.GetComponent<MimeVex.SecondayAngleSmoothFollow>().target = gameObject.transform;
        // The camera follows the bomber for one second, then stops following and holds its view
        // for five seconds before Back.
        Invoke("bombfocus", 1);
    }

    void bombfocus()
    {
        CutSceneCam.GetComponent<MimeVex.SecondayAngleSmoothFollow>().enabled = false;
        Invoke("Back", 5);
    }

    void Back()
    {
        CutSceneCam.SetActive(false);
		if(CurrentPlayer!=null)
		{
			CurrentPlayer.SetActive(true);
		}
        gameObject.tag = "bomber";
        for (int i = 0; i < bombers.Length; i++)
        {
            if (bombers[i] != null)
            {
                bombers[i].SetActive(true);
            }
        }
        Destroy(gameObject, 1f);
        // Clearing the flag lets another bomber start its own sequence, and the time scale returns
        // from 0.7 to normal.
        CutScene = false;
        Time.timeScale = 1f;
    }
    private void ColsnFalse()
    {
        Controller.Colsn = false;
    }
}
