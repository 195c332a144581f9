/*
 * Shows and hides a menu by playing its child scale tweens and one alpha tween forward or in
 * reverse. Start rewinds them so the menu begins hidden. Activating first deactivates the save
 * button if it is active, then opens this menu.
 */
using UnityEngine;

public class sandwichmenubehaviour : MonoBehaviour 
{
	private TweenScale[] _scaler;
	private TweenAlpha _background;
	
	public GUIButtonLogic _saveButton;
	
	private	bool isvisible = true;
	
	void Start()
	{
		_scaler = GetComponentsInChildren<TweenScale>();
		_background = GetComponentInChildren<TweenAlpha>();
		foreach(TweenScale g in _scaler)
		{
			g.ResetToBeginning();
		}
		_background.ResetToBeginning();
		isvisible =false;
	}
	
	public void dropout()
	{
		foreach(TweenScale g in _scaler)
		{
			g.PlayForward();
		}
		_background.PlayForward();
		isvisible =true;
	}
	
	public void dropin()
	{
		foreach(TweenScale g in _scaler)
		{
			g.PlayReverse();
		}
		_background.PlayReverse();
		isvisible =false;
	}
	
	public void ButtonActivated()
	{
		if(_saveButton.activated)
		{
			_saveButton.deactivatebutton();
		}
		dropout();
	}
	
	public void ButtonDeactivated()
	{
		dropin();
	}
}
