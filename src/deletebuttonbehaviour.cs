/*
 * ButtonShot asks the assigned menubehaviour to delete its created objects.
 */
using UnityEngine;

public class deletebuttonbehaviour : MonoBehaviour {

	public menubehaviour _menu;

	public void ButtonShot() {
		
		_menu.deleteCreatedObjects();
		
	}
}
