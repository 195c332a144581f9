using UnityEngine;

public class toggleCamButtonBehaviour : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ButtonShot()
	{
		// Looks up AppController by name on each press, so it must exist in the scene.
		GameObject.Find("AppController").GetComponent<AppControl>().toggleCamMode();
	}
}
