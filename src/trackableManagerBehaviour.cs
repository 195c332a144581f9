using UnityEngine;

public class trackableManagerBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void updateTrackables(){


		// Only active trackBehaviour children are updated, because GetComponentsInChildren skips
		// inactive ones by default.
		foreach(trackBehaviour trackable in this.GetComponentsInChildren<trackBehaviour>()){


		//update Trackable

			trackable.UpdateTrackable(0);
			




	}
    }
}
