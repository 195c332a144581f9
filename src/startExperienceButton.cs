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
		// Only stores the chosen experience number; the experience object acts on it.
		_experience.actualexperience = myexperience;
	}
}
