/*
 * Holds the serializable data types: appInfoData is what DataInputOutput writes to localinfo.xml,
 * and galleryImage describes one saved picture.
 */
using UnityEngine;
using System;

public class TIClasses : MonoBehaviour
{	
//	Vorgesehen als Classes for Translations. Momentan nicht benutzt.
	
}

[System.Serializable]
public class appInfoData{
	public bool firststart;
	public bool firstexplore;
	public bool firstcreate;
	public AppControl.appState lastState;
	public int actualexperience;
}

[System.Serializable]
public class galleryImage{
	public string filename;
	public string thumbname;
	public DateTime lastSaved;
}
