/*
 * Keeps one experience object and its matching button active, chosen by the index
 * actualexperience. Start hides all of them and shows the current pair. Update swaps pairs
 * whenever actualexperience differs from oldexperience, so changing the public index switches the
 * display. TrackingLost hides every experience, and TrackingFound shows the current one again.
 */
using UnityEngine;

public class experiencebehaviour : MonoBehaviour {

	public GameObject[] experience;
	public GameObject[] experiencebutton;

	public int actualexperience;
	public int oldexperience;

	void Start () {

	foreach(GameObject _experiencebutton in experiencebutton){
		_experiencebutton.SetActive(false);
	}

	foreach(GameObject _experience in experience){
		_experience.SetActive(false);
	}

	// Both arrays must be parallel and hold at least actualexperience + 1 entries.
	experience[actualexperience].SetActive(true);
	experiencebutton[actualexperience].SetActive(true);

	}
	
	void Update () {
		
		if(oldexperience != actualexperience){
			changeexperience();
		}
	}


	public void TrackingLost(){

		foreach(GameObject _experience in experience){
			_experience.SetActive(false);
		}
		
		}

	public void TrackingFound(){
		
		// Buttons are left untouched by tracking changes, and only the current experience returns.
		experience[actualexperience].SetActive(true);
		
	}

	void changeexperience()
	{
		experience[oldexperience].SetActive(false);
		experiencebutton[oldexperience].SetActive(false);
	
		experience[actualexperience].SetActive(true);
		experiencebutton[actualexperience].SetActive(true);
	
		oldexperience = actualexperience;
	}

}
