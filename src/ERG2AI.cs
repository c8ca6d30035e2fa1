/*
 * An enemy that walks to a random destination with a NavMeshAgent. Within 5 units it halts and
 * loops one of two idle clips until the next pick, 3 to 9 seconds later. It shows myFlash while
 * Shot_Rifle or Fire_squat plays, but it casts no ray and deals no damage. When Controller.Colsn
 * is set it re-picks once, and again after each arrival while Colsn stays true.
 */
using System;
using UnityEngine;

[Serializable]
public class ERG2AI : MonoBehaviour
{
    public Transform[] AllDestinations;
    public NavMeshAgent navAgent;
    public Transform currentDest;
    public bool getInDestSelection;
    public AnimationClip[] StaticAnimations;
    public AnimationClip runAnim;
    public GameObject myFlash;
    public float speed;
    [NonSerialized]
    public static int myHealth;
    public bool CutSceneCheck;

    public virtual void Start()
    {
        this.Invoke("SelectFirstDest", 2);
        this.CutSceneCheck = false;
    }

    public virtual void Update()
    {
        if (Controller.Colsn && !this.CutSceneCheck)
        {
            this.SelectFirstDest();
            this.CutSceneCheck = true;
        }
        if ((this.animation.IsPlaying("Shot_Rifle")) || (this.animation.IsPlaying("Fire_squat")))
        {
            this.myFlash.SetActive(true);
        }
        else
        {
            this.myFlash.SetActive(false);
        }
        if (!(Vector3.Distance(this.transform.position, this.currentDest.position) >= 5) && this.getInDestSelection)
        {
            this.getInDestSelection = false;
            this.CutSceneCheck = false;
            this.Invoke("SelectFirstDest", UnityEngine.Random.Range(3, 10));
            // Range(0, 2) yields 0 or 1, so only the first two StaticAnimations are used and the
            // array needs at least two entries.
            int index = UnityEngine.Random.Range(0, 2);
            this.navAgent.Stop(true);
            this.animation.Stop(this.runAnim.name);
            // The chosen clip's layer equals its index, and Loop keeps the clip running until the
            // next run command stops it.
            this.animation[this.StaticAnimations[index].name].layer = index;
            this.animation[this.StaticAnimations[index].name].wrapMode = WrapMode.Loop;
            this.animation.Play(this.StaticAnimations[index].name, PlayMode.StopAll);
            MonoBehaviour.print("inside target selection");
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
