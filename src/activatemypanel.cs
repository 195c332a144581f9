/*
 * Activates the assigned panel when iwasclicked runs, logging both steps.
 */
using UnityEngine;

public class activatemypanel: MonoBehaviour {

public GameObject myPanel;

public void iwasclicked(){
Debug.Log("Panel was clicked!");
myPanel.SetActive(true);
Debug.Log("Panel was opened");
}
 
}
