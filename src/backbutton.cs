using UnityEngine;

public class backbutton : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Escape, which is the Android back key, loads the first scene and shows a large spinner.
		if(Input.GetKeyDown(KeyCode.Escape)==true)
		{
			Application.LoadLevel(0);
			load();
		}
	}

	public void load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		new WaitForSeconds(0f);
	}
}
