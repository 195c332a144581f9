/*
 * When clicked, sets the static OnScreenDrawing.isdrawing flag from drawingoreraser, and clears
 * that flag whenever this object is disabled.
 */
using UnityEngine;

public class drawingbutton : MonoBehaviour {

	public bool drawingoreraser;

	public GameObject drawingManager;

	public void ButtonShot() {

		Debug.Log("DrawingMode");
		
		if(drawingoreraser){
			OnScreenDrawing.isdrawing = true;
		}
		
		else{
			OnScreenDrawing.isdrawing = false;
		}
	}
	
	void OnDisable(){
		OnScreenDrawing.isdrawing = false;
	}
	
}
