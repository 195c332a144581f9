/*
 * Forwards a button press to toggleExplorer on the menubehaviour of the object named 2DPanel.
 */
using UnityEngine;


public class explorebutton : MonoBehaviour {

	private menubehaviour _menu;

	// Use this for initialization
	void Start () {
		_menu = GameObject.Find("2DPanel").GetComponent<menubehaviour>();

	}

	public void ButtonShot()
	{	
		_menu.toggleExplorer();
	}
}
