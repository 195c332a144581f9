using UnityEngine;

/// <summary>
/// Component with empty methods; it does nothing at runtime.
/// </summary>
public class camerapermission : MonoBehaviour {

	public camerapermission(){

	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
