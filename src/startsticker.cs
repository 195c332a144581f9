/*
 * Adds the prefab mySticker to the scene as a sticker, background or frame, depending on which
 * flags are set. Several flags can be set at once, and each one adds its own copy. Every copy is
 * recorded in menubehaviour.createdObjects.
 */
using UnityEngine;
using Elnonia;

public class startsticker : MonoBehaviour 
{
	public GameObject mySticker;

	public GameObject mybackgrounds;
	public GameObject myframes;

	
	public bool sticker = false;
	public bool background = false;
	public bool frame = false;
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ButtonShot()
	{
		if(sticker)
		{
			GameObject temp =NGUITools.AddChild(GameObject.Find("AllStickers"), mySticker);
			menubehaviour.createdObjects.Add(temp);
			temp.GetComponent<UIWidget>().depth = GameObject.Find("AppController").GetComponent<AppControl>().layerdepth;
			// Each sticker takes the current layerdepth and then raises it by one, so later
			// stickers draw above earlier ones.
			GameObject.Find("AppController").GetComponent<AppControl>().layerdepth =GameObject.Find("AppController").GetComponent<AppControl>().layerdepth +1;
		}
		if(background)
		{
			// A background or frame replaces the existing one, unlike stickers, which accumulate.
			NGUITools.DestroyChildren(GameObject.Find("AllBackgrounds").transform);
	
			GameObject temp =NGUITools.AddChild(GameObject.Find("AllBackgrounds").gameObject, mySticker);
			temp.layer = 0;
			UIRect.AnchorPoint aPoint = new UIRect.AnchorPoint();
			UIWidget obj = temp.GetComponent<UIWidget>();
			// Sized 20 pixels larger than the screen in each dimension.
			obj.width = Screen.width + 20 ;
			obj.height = Screen.height + 20;
			obj.keepAspectRatio = UIWidget.AspectRatioSource.Free;
			obj.SetAnchor(GameObject.Find("2DPanel"));
			menubehaviour.createdObjects.Add(temp);
			// Depth -2 puts the background beneath the frame at -1.
			temp.GetComponent<UIWidget>().depth = -2;
	
		}
		if(frame)
		{
			NGUITools.DestroyChildren(GameObject.Find("AllFrames").transform);
			GameObject temp =NGUITools.AddChild(GameObject.Find("AllFrames").gameObject, mySticker);
			UIWidget frame = temp.GetComponent<UIWidget>();
			frame.SetAnchor(GameObject.Find("2DPanel"));
			menubehaviour.createdObjects.Add(temp);
			temp.GetComponent<UIWidget>().depth = -1;			
		}
	}
}
