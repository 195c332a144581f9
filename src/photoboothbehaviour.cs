/*
 * Fills a gallery table with thumbnail objects and starts or stops a wiggle on each of them.
 * loadthumbs clears the table and asks the DataInputOutput component, fetched in Start, to fill
 * pictures. addPicture adds one thumbnail from the prefab and lays the table out again.
 */
using UnityEngine;
using Elnonia.NativeGallery;

public class photoboothbehaviour : MonoBehaviour 
{	
	public GameObject thumbprefab;
	private DataInputOutput _data;
	
	public GameObject GalleryTable;
	
	void Start () 
	{	
		_data = GetComponent<DataInputOutput>();
	}	
	
	void Update ()
	{
	}

	public void loadthumbs()
	{
		NGUITools.DestroyChildren(GalleryTable.transform);
        _data.fillPictures();
	}

	public void addPicture(Texture2D tex, galleryImage gi)
	{
		GameObject g =  NGUITools.AddChild(GalleryTable, thumbprefab);
		g.GetComponentInChildren<UITexture>().mainTexture = tex;
		g.GetComponent<gallerypicturebehaviour>().setPicture(gi);
		// Reposition runs after every add so that the new thumbnail takes its place in the table
		// layout.
		GalleryTable.GetComponent<UITable>().Reposition();
	}
	
	public void wiggleMode()
	{
		gallerypicturebehaviour[] pictures = GalleryTable.GetComponentsInChildren<gallerypicturebehaviour>();
		foreach(gallerypicturebehaviour g in pictures)
		{
			g.beginnWiggle();
		}
	}
	
	public void StopWiggleMode()
	{
		// Stops the tweens named "wiggle" before each picture is told to stop.
		iTween.StopByName("wiggle");
		
		gallerypicturebehaviour[] pictures = GalleryTable.GetComponentsInChildren<gallerypicturebehaviour>();
		foreach(gallerypicturebehaviour g in pictures)
		{
			g.stopWiggle();
		}
	}
}
