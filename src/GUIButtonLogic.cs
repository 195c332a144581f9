using UnityEngine;

/// <summary>
/// On/off state of a GUI button. Activating sends ButtonActivated and deactivating sends
/// ButtonDeactivated to the behaviours on the same object, such as the menu it opens.
/// </summary>
public class GUIButtonLogic : MonoBehaviour {

	public bool activated;

	public void iwasclicked(){
		togglebutton();
	}

	public void togglebutton(){
		if(activated){
			deactivatebutton();
		}else{
			activatebutton();
		}
	}

	public void activatebutton(){
		activated = true;
		SendMessage("ButtonActivated");
	}

	public void deactivatebutton(){
		activated = false;
		SendMessage("ButtonDeactivated");
	}
}
