using UnityEngine;

public class targetswitcher : MonoBehaviour 
{
    public Transform experiences;

	public void TrackingFound()
	{
        // Moves the experiences under this target so they follow its tracked pose.
        experiences.SetParent(transform);
		GetComponent<MeshRenderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
