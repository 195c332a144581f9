/*
 * Hides the assigned panel at Start and again whenever iwasclicked runs.
 */
using UnityEngine;

public class closebuttontextbehaviour : MonoBehaviour {

	public GameObject myPanel;

void Start () {
	myPanel.SetActive(false);
	}

		public void iwasclicked(){
		myPanel.SetActive(false);
	}

}
