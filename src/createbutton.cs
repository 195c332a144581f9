/*
 * Finds menubehaviour on the object named 2DPanel at Start, so ButtonShot can call its
 * toggleNewCreate.
 */
using UnityEngine;

public class createbutton : MonoBehaviour {

	private menubehaviour _menu;

	void Start(){
		_menu = GameObject.Find("2DPanel").GetComponent<menubehaviour>();
	}

	public void ButtonShot() {

		Debug.Log("CreateButtonShot");
		_menu.toggleNewCreate();

	}

}
