/*
 * ButtonShot sets AppControl's current state, on the object named AppController, to changeToState.
 */
using UnityEngine;

public class changeStateBehaviour : MonoBehaviour {

	public AppControl.appState changeToState;

	public void ButtonShot() {

		GameObject.Find("AppController").GetComponent<AppControl>().curr_appState = changeToState;

	}

}
