/*
 * On Start, caches the UIWidget component and moves this object to layer 9.
 */
using UnityEngine;

public class backgroundprefabbehaviour : MonoBehaviour {

	private UIWidget _widget;

	void Start(){
		_widget = GetComponent<UIWidget>();
		gameObject.layer = 9;
	}

	void OnEnable(){

	}
}
