using UnityEngine;

/*
**
** Description: 2D drawing with NGUI, utilizes a TrailRenderer projected on a camera determined place
**
*/
public class OnScreenDrawing : MonoBehaviour
{
	public GameObject trailPrefab;
	private GameObject thisTrail;
	private Vector3 startPos;
	private Plane objPlane;
	/// <summary>
	/// Static, so every instance and other scripts share these drawing flags and stroke settings.
	/// </summary>
	public static bool isdrawing = false;
	public Color mDrawingColor;
	public Camera UICam;
	public static float strichstaerke;
	public static Color strichfarbe;
	/// <summary>
	/// Each new stroke is offset a further -0.001 on z: the first at 0, the second at -0.001, the
	/// third at -0.002.
	/// </summary>
	Vector3 zindex = new Vector3(0f,0f,0f);
	Vector3 zindexadded = new Vector3(0f,0f,-0.001f);
	public static bool otherfunction;
	// Use this for initialization
	void Start ()
	{
		if (UICam == null) {
			UICam = Camera.main;
		}

		//set the plane to the position of the object and rotate it to face the camera
		objPlane  = new Plane (UICam.transform.forward * -1, this.transform.position);

		// Stroke width and colour reset to these defaults whenever an instance starts.
		strichstaerke = 0.003f;
		strichfarbe = Color.white;
		GetComponent<UIPanel> ().sortingLayerName = "Lines";
		GetComponent<UIPanel> ().sortingOrder = 50;
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (isdrawing) {
			//check for input, can easilly be changed to suit your setup
			if ((Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) || Input.GetMouseButtonDown (0)) {
				//get the point in the world that was clicked and create the new object there
				Ray camRay  = UICam.ScreenPointToRay (Input.mousePosition);
				float rayDistance;

				// If the ray misses the plane, startPos keeps its previous value.
				if (objPlane.Raycast (camRay, out rayDistance)) {
					startPos = camRay.GetPoint (rayDistance);
				}
				startPos = startPos + zindex;
				zindex = zindex+zindexadded;
				Debug.Log ("zindex"+zindex.z);
				thisTrail = (GameObject)Instantiate (trailPrefab, startPos, Quaternion.identity);
				thisTrail.GetComponent<TrailRenderer>().material.color = strichfarbe;
				thisTrail.GetComponent<TrailRenderer> ().startWidth = strichstaerke;
				thisTrail.GetComponent<TrailRenderer> ().endWidth = strichstaerke;
				thisTrail.GetComponent<TrailRenderer> ().widthMultiplier = strichstaerke;
				thisTrail.GetComponent<TrailRenderer> ().sortingLayerName = "Lines";
				thisTrail.GetComponent<TrailRenderer> ().sortingOrder = 50;
				// The stroke is parented here and tracked in createdObjects while being drawn.
				thisTrail.transform.parent = this.transform;
				menubehaviour.createdObjects.Add (thisTrail);
			//update the position of the object based on input
			} else if ((Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Moved) || Input.GetMouseButton (0)) {	
				Ray camRay2 = UICam.ScreenPointToRay (Input.mousePosition);
				float rayDistance2;
				if (thisTrail != null && objPlane.Raycast (camRay2, out rayDistance2)) {
					thisTrail.transform.position = camRay2.GetPoint (rayDistance2) + zindex;
				}

			//if the input is stopped and the object didn't move delete it
			} else if ((Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Ended) || Input.GetMouseButtonUp (0)) {
				// Strokes that moved under 0.01 units, or ended while otherfunction was set, are
				// destroyed. Every stroke leaves createdObjects on release. A press that began before
				// drawing was on made no stroke.
				if (thisTrail != null && (Vector3.Distance (thisTrail.transform.position, startPos) < 0.01f || otherfunction)) {
					Destroy (thisTrail);
				}
				menubehaviour.createdObjects.Remove (thisTrail);
				// otherfunction affects only the stroke that ends now.
				otherfunction = false;
			}
		}
	}
}
