using UnityEngine;
using Vuforia;

/// <summary>
/// Tells this image target and its children when it is found or lost, by the messages
/// TrackingFound and TrackingLost.
/// </summary>
public class trackBehaviour : MonoBehaviour, ITrackableEventHandler {

	private TrackableBehaviour mTrackableBehaviour;

	void Start () {
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		mTrackableBehaviour.RegisterTrackableEventHandler(this);
	}

	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus){
		UpdateTrackable((int)newStatus);
	}

	/// <summary>
	/// Detected, tracked and extended tracked count as found; 0 (not found) and anything else as lost.
	/// </summary>
	public void UpdateTrackable(int status){
		if(status == (int)TrackableBehaviour.Status.DETECTED || status == (int)TrackableBehaviour.Status.TRACKED || status == (int)TrackableBehaviour.Status.EXTENDED_TRACKED){
			BroadcastMessage("TrackingFound");
		}else{
			BroadcastMessage("TrackingLost");
		}
	}
}
