using UnityEngine;

/// <summary>
/// Holds no logic, because Start and Update are empty.
/// </summary>
public class frameprefabbehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
