/*
 * Drives one gallery thumbnail. A tap opens its image in single-image view through AppControl.
 * Holding the press past longpresstime asks photoboothbehaviour to enter wiggle mode.
 * startlongpress and endlongpress mark the start and end of a press, and Update polls the elapsed
 * time each frame. beginnWiggle and stopWiggle shake and shrink the thumbnail, or restore it, and
 * show or hide its delete button. While the thumbnail is wiggling, a tap ends wiggle mode instead
 * of opening the image.
 */
using UnityEngine;

public class gallerypicturebehaviour : MonoBehaviour {

public galleryImage _galleryimage;

	private float pressbeginn;
	private float longpresstime = 1f; //in seconds
	private bool buttonpressed = false;

	public bool wiggling;

	public GameObject deletebutton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
		// Example: a press at 3.0 s triggers longPress on the first frame after 4.0 s. Because
		// buttonpressed stays true, longPress then repeats every frame until endlongpress.
		if(buttonpressed == true&& pressbeginn + longpresstime < Time.time){
			
			longPress();
		}
	}


	public void setPicture(galleryImage gi)
	{
	_galleryimage = gi;
	}

	public void openPicture()
	{
		if(wiggling == false){
		AppControl control =	GameObject.Find("AppController").GetComponent<AppControl>();
		control.screenSingleImage(_galleryimage);
		}else{

			photoboothbehaviour _photoboothcontrol	= GameObject.Find("AppController").GetComponent<photoboothbehaviour>();
			_photoboothcontrol.StopWiggleMode();
			
		}

		
	}

	public void startlongpress()
	{
		pressbeginn = Time.time;
		buttonpressed = true;
			}


	private void longPress()
	{
		photoboothbehaviour control =	GameObject.Find("AppController").GetComponent<photoboothbehaviour>();
		control.wiggleMode();

	}

	public void endlongpress()
	{
		buttonpressed = false;
	}

	public void beginnWiggle(){

		// Loops a 5-degree z-axis punch lasting 1 s under the tween name wiggle, while scaling the
		// thumbnail to 60 percent.
		iTween.PunchRotation(this.gameObject, iTween.Hash("name","wiggle","z",5f,"time",1f,"looptype","loop"));

		Vector3 targetsize = new Vector3(0.6f,0.6f,0.6f);

		iTween.ScaleTo(this.gameObject,iTween.Hash("scale",targetsize,"time",0.5f));

		wiggling = true;

		deletebutton.SetActive(true);


	}

	/// <summary>
	/// Scales back to full size and rotates z to 0 to undo the punch rotation left by beginnWiggle.
	/// </summary>
	public void stopWiggle(){

		Vector3 targetsize = new Vector3(1f,1f,1f);
		
		iTween.ScaleTo(this.gameObject,iTween.Hash("scale",targetsize,"time",0.5f));
		iTween.RotateTo(this.gameObject, iTween.Hash("z", 0f, "time", .3f));

		wiggling = false;

		deletebutton.SetActive(false);

	}

	public void deleteThisImage()
	{
		AppControl control = GameObject.Find("AppController").GetComponent<AppControl>();
		control.deletepicturefromGallery(_galleryimage);

	}

}
