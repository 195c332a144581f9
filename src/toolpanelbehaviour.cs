/*
 * On press, asks the create menu to switch to mStartThisPanel, passing this object's tweener, and
 * plays the shared audio clip once.
 */
using UnityEngine;

public class toolpanelbehaviour : MonoBehaviour 
{
	public GameObject mStartThisPanel;
	public createmenubehaviour _createmenu;
	
	void Start () 
	{
		
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ButtonPressed()
	{
		_createmenu.switchToolPanel(mStartThisPanel, this.GetComponent<UITweener>());	
		AppControl._audiofeedback.PlayOneShot(AppControl._audiofeedback.clip);
	}
}
