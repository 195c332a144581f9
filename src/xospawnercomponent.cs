/*
 * While enabled, spawns a copy of xoPrefab under this object every spawnrepeat seconds, starting
 * at once. Each copy destroys itself after deathtime seconds.
 */
using UnityEngine;

public class xospawnercomponent : MonoBehaviour 
{
	public GameObject xoPrefab;
	public float spawnrepeat;
	public float deathtime;
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnEnable()
	{
		InvokeRepeating("getXO",0 , spawnrepeat);		
	}
	
	void OnDisable()
	{
		CancelInvoke();
		
		// Removes every object tagged xo in the scene, not only the ones this spawner made.
		GameObject[] xoaway = GameObject.FindGameObjectsWithTag("xo");
		foreach(GameObject g in xoaway) Destroy(g);	
	}
	
	public void TrackingLost()
	{
		CancelInvoke();
		
		GameObject[] xoaway = GameObject.FindGameObjectsWithTag("xo");
		foreach(GameObject g in xoaway) Destroy(g);
	}
	
	void getXO()
	{
			GameObject tempxo = Instantiate(xoPrefab) as GameObject;
			tempxo.transform.parent = gameObject.transform;
			Destroy(tempxo, deathtime);
	}
}
