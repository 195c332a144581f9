/*
 * Lets a sticker be scaled and rotated with two fingers while it is pressed, and shows myRahmen
 * while pressed. onPressStart sets the pressed flag and plays myRahmen's tweener forward. Update
 * then calls transformObject each frame while exactly two touches are down, and clears the angle
 * tracking otherwise. onPressEnd and closeRahmen reverse that tweener after ghosttime seconds
 * through a coroutine, and deletemySticker destroys the sticker.
 */
using UnityEngine;
using System.Collections;

public class deleteSticker : MonoBehaviour {

	public GameObject mySticker;

	public GameObject myRahmen;

	public Transform rotatingObject;

	public Transform prefabObject;

	private float deltaAngle;
	//this var is to update the angle diff each frame while scaling
	private float prevAngle;
	//current angle while scaling
	private float actAngle;

	private bool gameObjectIsPressd;
	private bool widgetactivated = true;

	public float ghosttime = 0.1f;

	void Start () {

		myRahmen.GetComponent<UITweener>().ResetToBeginning();
		widgetactivated = false;
		// Start overwrites any inspector values: scaling acts on mySticker's transform, and
		// rotation acts on its child named Sticker.
		prefabObject = mySticker.transform;
		rotatingObject = prefabObject.Find("Sticker");

		
	}
	
	void Update () {
	
		if(Input.touchCount == 2 && gameObjectIsPressd)
		{
			transformObject();
		}

		else{
			// Zeroing prevAngle means the first moved frame of a new gesture only records the
			// angle and does not rotate.
			actAngle = 0;
			prevAngle = 0;
			deltaAngle = 0;
		}
	}


	void transformObject()
	{
		Touch touchZero = Input.GetTouch(0);
		Touch touchOne = Input.GetTouch(1);

		Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
		Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

		float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
		float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

		// Positive when the fingers move together; for example, a gap shrinking from 200 to 180
		// pixels gives 20, which the -0.01 factor turns into a scale change of -0.2.
		float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
		

	
		if (Input.touches[0].phase == TouchPhase.Moved && Input.touches[1].phase == TouchPhase.Moved)
		{
			prefabObject.localScale += Vector3.one * deltaMagnitudeDiff * -0.01f;
			Vector3 scaleAdjust = prefabObject.localScale;
			// Only x and y are clamped to the range 1 to 5, and z is left unclamped.
			scaleAdjust.x = Mathf.Clamp (scaleAdjust.x, 1f, 5f);
			scaleAdjust.y = Mathf.Clamp (scaleAdjust.y, 1f, 5f);
			prefabObject.localScale = scaleAdjust;

			actAngle = angleBetweenPoints(touchZero.position, touchOne.position);
			
			deltaAngle = actAngle - prevAngle;
			Debug.Log(actAngle - prevAngle);

			// Rotation is twice the change in finger angle; for example, going from 30 to 40
			// degrees turns the sticker by 20.
			if(prevAngle != 0)
			{
				//apply the delta angle to the transform
				rotatingObject.Rotate(0f,0f,deltaAngle*2);
			}
			prevAngle = actAngle;
		}
	}



	/// <summary>
	/// Returns the direction from position1 to position2 as 0 to 360 degrees, counterclockwise from
	/// the positive x axis. Vector2.Angle alone gives only 0 to 180, so the sign of the cross
	/// product selects the other side; for example, (0,-1) gives 270.
	/// </summary>
	public static float angleBetweenPoints(Vector2 position1, Vector2 position2) 
	{ 
		Vector2 fromLine = position2 - position1; 
		Vector2 toLine = new Vector2(1, 0); 
		float angle = Vector2.Angle (fromLine, toLine); 
		//If the Z of the Cross product is > 0, then it is angled left
		if (Vector3.Cross(fromLine, toLine).z > 0) 
		{
			angle = 360f - angle;
		} 
		return angle;
	}

	public void onPressStart(){
		gameObjectIsPressd = true;
		myRahmen.GetComponent<UITweener>().PlayForward();
		Debug.Log("pressStart");
	}

	public void onPressEnd(){
		gameObjectIsPressd = false;
		StartCoroutine("waitforclosing");
		Debug.Log("pressEnd");
	}

	public void deletemySticker(){
		NGUITools.Destroy(mySticker);
	}

	public void closeRahmen(){
		StartCoroutine("waitforclosing");
	}

	public void openRahmen(){
		myRahmen.GetComponent<UITweener>().PlayForward();
		
	}

	/// <summary>
	/// Waits ghosttime seconds, 0.1 by default. The coroutine is started by its string name, so
	/// this method's name must stay unchanged.
	/// </summary>
	IEnumerator waitforclosing(){
		yield return new WaitForSeconds(ghosttime);
		myRahmen.GetComponent<UITweener>().PlayReverse();
	}

}
