using UnityEngine;

public class startExperienceButton : MonoBehaviour 
{
	private menubehaviour _menu;
	public experiencebehaviour _experience;
	public int myexperience;
	
	void Start()
	{
		_menu = GameObject.Find("2DPanel").GetComponent<menubehaviour>();
	}
	
	public void ButtonShot()
	{
		// Stores the chosen experience number; the experience object acts on it, and AppControl
		// saves it for the next launch.
		_experience.actualexperience = myexperience;
		GameObject.Find("AppController").GetComponent<AppControl>()._appInfoData.actualexperience = myexperience;
	}
}
