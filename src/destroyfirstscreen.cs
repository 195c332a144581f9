/*
 * destroyme removes this component's whole GameObject at the end of the frame.
 */
using UnityEngine;

public class destroyfirstscreen : MonoBehaviour {
	
	public void destroyme(){
		Destroy(gameObject);
	}

}
