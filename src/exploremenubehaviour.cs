/*
 * Opens and closes the explorer panel by playing its UITweener forward or in reverse, and records
 * the result in isopen so toggleMenu picks the opposite action.
 */
using UnityEngine;




public class exploremenubehaviour : MonoBehaviour {

	public UITweener exploretweener; 
	public UITweener createtweener;
	
	private bool explorerwasopen;
	
	/// <summary>
	/// menubehaviour.toggleExplorer reads this flag and opens the panel only while it is false.
	/// </summary>
	public bool isopen; 

	// Use this for initialization
	void Start () {
	
	// Replaces any tweener set in the inspector with the UITweener on this GameObject.
	exploretweener = GetComponent<UITweener>();


	}


	public void toggleMenu()
	{
		if ( isopen) 
		{
			closeMenu();
		}else
		{
			openMenu();
		}

	}


	public void openMenu()
	{
		Debug.Log("OpenExplorer");

		if ( explorerwasopen == false)
		{
			exploretweener.PlayForward();
			isopen = true;
			explorerwasopen = true;
		}
		else
		{
			exploretweener.PlayForward();	
			isopen = true;
			explorerwasopen = false;
		}
		
	}

	public void closeMenu()
	{
		Debug.Log("CloseExplorer");

		if ( explorerwasopen == true)
		{
			exploretweener.PlayReverse();
			isopen = false;
		}else
		{
			exploretweener.PlayReverse();
			isopen = false;
		}

	}

	public void disable_button()
	{

	}


}
