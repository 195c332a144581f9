/*
 * Logs Erase and destroys this object once the mouse is over its collider.
 */
using UnityEngine;

public class erasedot : MonoBehaviour {

	void OnMouseOver(){

		Debug.Log("Erase");
		Destroy(gameObject);
	}
}
