/*
 * Slides a create menu open and closed through a tweener on the same object, and swaps which tool
 * panel is visible. Start hides every panel except stickerpanel and records it as the open one.
 * toggleMenu reads isopen to choose between playing that tweener forward or in reverse.
 * switchToolPanel tracks the open panel and the active tweener, so each switch hides and reverses
 * the previous pair.
 */
using UnityEngine;

public class createmenubehaviour : MonoBehaviour {

private UITweener createtweener;

	/// <summary>
	/// Starts false, so the first toggleMenu call opens the menu.
	/// </summary>
	private bool isopen;

	public GameObject mScrollView;

	public GameObject stickerpanel;
	public GameObject rahmenpanel;
	public GameObject hintergruendepanel;
	public GameObject eigenertextpanel;
	public GameObject wordspanel;
	public GameObject zeichnenpanel;

	public GameObject bildergrid;
	public GameObject charactergrid;

	public GameObject obermenu;

	/// <summary>
	/// The panel the next switchToolPanel call hides; Start sets it to stickerpanel.
	/// </summary>
	private GameObject actualopenpanel;
	private GameObject newopenPanel;

	/// <summary>
	/// Reversed on every switch, so it must be assigned before the first switchToolPanel call.
	/// </summary>
	public UITweener activatedTweener;

	UICenterOnChild _centerme;
	void Start () {

createtweener = GetComponent<UITweener>();
	stickerpanel.SetActive(true);
	rahmenpanel.SetActive(false);
	hintergruendepanel.SetActive(false);
	eigenertextpanel.SetActive(false);
	wordspanel.SetActive(false);
	zeichnenpanel.SetActive(false);
	bildergrid.SetActive(false);
	charactergrid.SetActive(false);
		actualopenpanel = stickerpanel;
	}

	public void toggleMenu() {
		
		if (isopen)
		{
			closeMenu();
		}
		else
		{
			openMenu();
		}
		
	}
	
	public void openMenu() {
		Debug.Log("OpenCreate");
		createtweener.PlayForward();
		isopen = true;
	}
	
	public void closeMenu() {
		Debug.Log("CloseCreate");
		createtweener.PlayReverse();
		isopen = false;
	}

	public void disable_button(){

	}

	public void switchToolPanel(GameObject _newPanel, UITweener _tweener){

		// The scroll view is reset and then springs toward local position (0, -80, 0) with
		// strength 3.
		mScrollView.GetComponent<UIScrollView>().ResetPosition();
		Vector3 FinalPosition = new Vector3(0, -80, 0);

		SpringPanel.Begin(mScrollView, FinalPosition, 3);

		actualopenpanel.SetActive(false);
		_newPanel.SetActive(true);

		_tweener.PlayForward();
		activatedTweener.PlayReverse();

		// Passing the current panel and tweener again keeps the panel active but leaves that
		// tweener reversed, because PlayReverse runs after PlayForward.
		actualopenpanel = _newPanel;
		activatedTweener = _tweener;

}

}
