// Stand-in for the NGUI UI library, plain: the called widgets, tweens, table, scroll view and NGUITools.
using System.Linq;
using UnityEngine;

public static class NGUITools
{
	/// <summary>Instantiates the prefab under the parent, on the parent's layer, at scale one.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject child = (GameObject)Object.Instantiate(prefab);
		child.transform.SetParent(parent.transform);
		child.transform.localScale = Vector3.one;
		child.layer = parent.layer;
		return child;
	}

	/// <summary>Destroys an object; a transform stands for its GameObject.</summary>
	public static void Destroy(Object obj)
	{
		Transform t = obj as Transform;
		Object.Destroy(t != null ? t.gameObject : obj);
	}

	public static void DestroyChildren(Transform t)
	{
		foreach (Transform child in t.children.ToArray()) Destroy(child);
	}
}

public class UIRect : MonoBehaviour
{
	public class AnchorPoint { }

	public GameObject anchor;
	public void SetAnchor(GameObject go) { anchor = go; }
}

public class UIWidget : UIRect
{
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	public int depth, width = 100, height = 100;
	public Color color = Color.white;
	public AspectRatioSource keepAspectRatio;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UISprite : UIWidget { }

public class UILabel : UIWidget
{
	public Font trueTypeFont;
}

public class UIFont : MonoBehaviour
{
	public Font dynamicFont;
}

public class UIPanel : UIRect
{
	public string sortingLayerName;
	public int sortingOrder;
}

public class UIScrollView : MonoBehaviour
{
	/// <summary>Scrolls back to the start.</summary>
	public void ResetPosition() { transform.position = Vector3.zero; }
}

/// <summary>Moves its object towards a target over the following frames.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		return sp;
	}

	void Update()
	{
		transform.position = Vector3.Lerp(transform.position, target, strength * Time.deltaTime);
	}
}

public class UICenterOnChild : MonoBehaviour { }

/// <summary>Lays its active children out in a grid of columns.</summary>
public class UITable : MonoBehaviour
{
	public int columns = 3;
	public Vector2 cellSize = new Vector2(300f, 300f);

	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform.children.Where(c => c.gameObject.activeSelf))
		{
			child.position = transform.position + new Vector3(i % columns * cellSize.x, -(i / columns) * cellSize.y, 0f);
			i++;
		}
	}
}

/// <summary>Moves tweenFactor between 0 and 1 over duration seconds, forward or in reverse, while active.</summary>
public class UITweener : MonoBehaviour
{
	public float duration = 0.3f;
	public float tweenFactor;
	int direction;

	public void PlayForward() { direction = 1; }
	public void PlayReverse() { direction = -1; }
	public void ResetToBeginning() { tweenFactor = 0f; }

	void Update()
	{
		if (direction == 0) return;
		tweenFactor = Mathf.Clamp01(tweenFactor + direction * Time.deltaTime / duration);
		if (tweenFactor == 0f || tweenFactor == 1f) direction = 0;
	}
}

public class TweenScale : UITweener { }

public class TweenAlpha : UITweener { }
