/*
 * Shows and hides the save menu by playing its child scale tweens and one alpha tween forward or
 * in reverse. Start rewinds them so the menu begins hidden. Opening it first deactivates an active
 * sandwich button.
 */
using UnityEngine;

public class savemenubehaviour : MonoBehaviour 
{
	private TweenScale[] _scaler;
	private TweenAlpha _background;
	
	public GUIButtonLogic _sandwichButton;
	public AppControl _control;
	
	private bool isvisible = true;
	
	void Start()
	{
		_scaler = GetComponentsInChildren<TweenScale>();
		_background = GetComponentInChildren<TweenAlpha>();
		foreach(TweenScale g in _scaler)
		{
			g.ResetToBeginning();
		}
		_background.ResetToBeginning();
		isvisible = false;
	}
		
	public void dropout()
	{
		Debug.Log("DropOut");
		foreach(TweenScale g in _scaler)
		{
			g.PlayForward();
		}
		_background.PlayForward();
		isvisible =true;
	}
	
	public void dropin()
	{
		Debug.Log("Dropin");
		foreach(TweenScale g in _scaler)
		{
			g.PlayReverse();
		}
		_background.PlayReverse();
		isvisible =false;
	}
	
	public void ButtonActivated()
	{
		// The menu opens only in the singlephoto, create or armode states; in any other state
		// activating the button does nothing.
		if(_control.curr_appState == AppControl.appState.singlephoto || _control.curr_appState == AppControl.appState.create || _control.curr_appState == AppControl.appState.armode)
		{
			if(_sandwichButton.activated)
			{
				_sandwichButton.deactivatebutton();
			}
			dropout();
		}		
	}
	
	public void ButtonDeactivated()
	{
		dropin();
	}
}
