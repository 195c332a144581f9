using UnityEngine;

public class talkBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Turns this object every frame to face the world origin.
		transform.LookAt(Vector3.zero);
	
	}
}
