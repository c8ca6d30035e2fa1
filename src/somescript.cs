using UnityEngine;

[ExecuteInEditMode()]
public class somescript : MonoBehaviour {
    public bool isMute = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void SetMute(bool m)
    {
        isMute = m;
    }

    /// <summary>
    /// Replies to the sender by sending SetToggeled with the current mute state.
    /// </summary>
    void IsMute(GameObject sender)
    {
        sender.SendMessage("SetToggeled", isMute);
    }
}
