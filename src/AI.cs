/*
 * Two enemy behaviours that run between randomly picked waypoints, then stop and fire at Target.
 * SelectFirstDest picks a point and raises getInDestSelection. Update moves toward that point and,
 * on arrival, clears the flag, plays the Shot_Rifle clip and schedules the next pick with Invoke.
 * While that clip plays, each frame shows myFlash and casts a ray toward Target, taking one health
 * point from a hit with the right tag. ECFG5AI moves its transform directly and damages
 * Sniper_Health; ERFG4AI drives a NavMeshAgent, damages Player2_Health and also re-picks when
 * Controller.Colsn is set.
 */
using System;
using UnityEngine;

[Serializable]
public class ECFG5AI : MonoBehaviour
{
    /// <summary>
    /// SelectFirstDest only ever picks elements 0 to 2, so this array needs at least three entries.
    /// </summary>
    public Transform[] AllDestinations;
    public Transform currentDest;
    public bool getInDestSelection;
    public GameObject Target;
    public AnimationClip[] StaticAnimations;
    public AnimationClip runAnim;
    public GameObject myFlash;
    public float speed;
    [NonSerialized]
    public static int myHealth;

    public virtual void Start()
    {
        // The first pick comes two seconds after Start, and until then Update works with the
        // currentDest set in the inspector.
        this.Invoke("SelectFirstDest", 2);
    }

    public virtual void Update()
    {
        if (this.animation.IsPlaying("Shot_Rifle"))
        {
            this.myFlash.SetActive(true);
            if ((this.Target != null) && this.Target.activeInHierarchy)
            {
                // Shots only count while an object named AS_ActionCamera exists and its Camera is
                // disabled. If the object is missing, Find returns null and no ray is cast.
                if (GameObject.Find("AS_ActionCamera") && !GameObject.Find("AS_ActionCamera").GetComponent<Camera>().enabled)
                {
                    RaycastHit hit;
                    // The ray aims from 0.75 units above the pivot toward the target's pivot.
                    Vector3 forward = (this.Target.transform.position - (this.transform.position + new Vector3(0, 0.75f, 0))).normalized;
                    if (Physics.Raycast(this.transform.position + new Vector3(0, 0.75f, 0), forward, out hit, 500))
                    {
                        Debug.DrawLine(this.transform.position + new Vector3(0, 0.75f, 0), hit.point, Color.blue);
                        if (hit.collider.tag == "Player")
                        {
                            // This runs on each frame that the clip plays and the ray hits, so
                            // damage is one point per frame, not one per shot.
                            hit.collider.gameObject.GetComponent<Sniper_Health>().Health--;
                        }
                    }
                }
            }
        }
        else
        {
            this.myFlash.SetActive(false);
        }
        // Arrival means within 1 unit while still heading somewhere. Clearing the flag makes this
        // block run once per destination. The next pick comes after 3 to 9 whole seconds, because
        // the int overload of Range excludes 10.
        if (!(Vector3.Distance(this.transform.position, this.currentDest.position) >= 1) && this.getInDestSelection)
        {
            this.getInDestSelection = false;
            this.Invoke("SelectFirstDest", UnityEngine.Random.Range(3, 10));
            this.animation.Stop(this.runAnim.name);
            this.animation.Play("Shot_Rifle", PlayMode.StopAll);
            if ((this.Target != null) && this.Target.activeInHierarchy)
            {
                this.transform.LookAt(this.Target.transform.position);
            }
        }
        else
        {
            // At exactly 1 unit neither branch runs. After arrival the unit is closer than 1, so
            // it stands still until the scheduled pick.
            if (!(Vector3.Distance(this.transform.position, this.currentDest.position) <= 1))
            {
                this.transform.LookAt(this.currentDest.position);
                // LookAt runs first, so a local +Z translate moves straight at the destination at
                // speed units per second.
                this.transform.Translate(new Vector3(0, 0, 1) * Time.deltaTime * this.speed);
                this.animation.Play(this.runAnim.name, PlayMode.StopAll);
            }
        }
    }

    // Script exposed to other objects
    public virtual void SelectFirstDest()
    {
        this.currentDest = this.AllDestinations[UnityEngine.Random.Range(0, 3)];
        this.getInDestSelection = true;
    }

    public void Main()
    {
    }
}

[Serializable]
public class ERFG4AI : MonoBehaviour
{
    public Transform[] AllDestinations;
    public NavMeshAgent navAgent;
    public Transform currentDest;
    public bool getInDestSelection;
    public GameObject Target;
    public AnimationClip[] StaticAnimations;
    public AnimationClip runAnim;
    public GameObject myFlash;
    public bool CutSceneCheck;
    public float speed;
    [NonSerialized]
    public static int myHealth;

    public virtual void Start()
    {
        this.Invoke("SelectFirstDest", 2);
        this.CutSceneCheck = false;
    }

    public virtual void Update()
    {
        // This latch picks a new destination once when Controller.Colsn turns on. Arrival resets
        // the latch, so while Colsn stays true every arrival is followed by an immediate re-pick
        // on the next frame.
        if (Controller.Colsn && !this.CutSceneCheck)
        {
            this.SelectFirstDest();
            this.CutSceneCheck = true;
        }
        if (this.animation.IsPlaying("Shot_Rifle"))
        {
            this.myFlash.SetActive(true);
            if ((this.Target != null) && this.Target.activeInHierarchy)
            {
                RaycastHit hit;
                Vector3 forward = (this.Target.transform.position - this.transform.position).normalized;
                if (Physics.Raycast(this.transform.position, forward, out hit, 100))
                {
                    Debug.DrawLine(this.transform.position, hit.point, Color.blue);
                    if (hit.collider.tag == "Fps2")
                    {
                        // The health component is read from the root object of the hit collider's
                        // hierarchy.
                        hit.collider.gameObject.transform.root.gameObject.GetComponent<Player2_Health>().P_Health--;
                    }
                }
            }
        }
        else
        {
            this.myFlash.SetActive(false);
        }
        // Same cycle as ECFG5AI but with a 5 unit arrival radius. The agent is halted so the unit
        // stays near the point while it shoots.
        if (!(Vector3.Distance(this.transform.position, this.currentDest.position) >= 5) && this.getInDestSelection)
        {
            this.getInDestSelection = false;
            this.CutSceneCheck = false;
            this.Invoke("SelectFirstDest", UnityEngine.Random.Range(3, 10));
            this.navAgent.Stop(true);
            this.animation.Stop(this.runAnim.name);
            this.animation.Play("Shot_Rifle", PlayMode.StopAll);
            if ((this.Target != null) && this.Target.activeInHierarchy)
            {
                this.transform.LookAt(this.Target.transform.position);
            }
        }
        else
        {
            if (!(Vector3.Distance(this.transform.position, this.currentDest.position) <= 5))
            {
                this.navAgent.Resume();
                this.navAgent.destination = this.currentDest.position;
                this.animation.Play(this.runAnim.name, PlayMode.StopAll);
            }
        }
    }

    // Script exposed to other objects
    public virtual void SelectFirstDest()
    {
        this.currentDest = this.AllDestinations[UnityEngine.Random.Range(0, 3)];
        this.getInDestSelection = true;
    }

    public void Main()
    {
    }
}
