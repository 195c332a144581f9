using UnityEngine;

public class farbwahl : MonoBehaviour {

  private  Color mColor;

	// Use this for initialization
	void Start () {

		// The colour is read once at start, so later changes to the sprite tint are not picked up.
		mColor = this.gameObject.GetComponent<UISprite>().color;

		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void changedColor()
	{
		Debug.Log("myColor" + mColor.ToString());

		OnScreenDrawing.strichfarbe = mColor;
		OnScreenDrawing.otherfunction = true;
	
        AppControl._audiofeedback.PlayOneShot(AppControl._audiofeedback.clip);
	}


     

	
}
