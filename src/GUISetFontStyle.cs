using UnityEngine;
[RequireComponent (typeof(UILabel))]
public class GUISetFontStyle : MonoBehaviour {

	public UIFont _font;
	public int fontsize;
	// Use this for initialization
	void Start () {
		// At start, the label uses the dynamic font behind _font.
		GetComponent<UILabel>().trueTypeFont = _font.dynamicFont;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
