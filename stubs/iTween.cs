// Stand-in for the iTween animation library: each tween is a component on its object, named by "name",
// running for "time" seconds ("looptype" "loop" repeats it); a new tween of a kind replaces the old one.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind, tweenName;
	Hashtable args;
	Vector3 start;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, "punch", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	public static void StopByName(string name)
	{
		foreach (iTween t in Engine.components.OfType<iTween>().Where(t => t.tweenName == name).ToArray()) t.Stop();
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToArray()) old.Stop();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.tweenName = args["name"] as string;
		tween.start = kind == "scale" ? target.transform.localScale : target.transform.eulerAngles;
	}

	void Stop()
	{
		if (kind == "punch") transform.eulerAngles = start;
		kind = null;
		Destroy(this);
	}

	void Update()
	{
		if (kind == null) return;
		float time = args.ContainsKey("time") ? (float)args["time"] : 1f;
		elapsed += Time.deltaTime;
		float f = Mathf.Clamp01(elapsed / time);
		Vector3 angles = transform.eulerAngles;
		// Only scale and the z angle are driven, and linearly, whereas iTween also animates x and
		// y and applies the easetype argument.
		if (kind == "scale") transform.localScale = Vector3.Lerp(start, (Vector3)args["scale"], f);
		if (kind == "rotate") angles.z = start.z + ((float)args["z"] - start.z) * f;
		if (kind == "punch") angles.z = start.z + (float)args["z"] * Mathf.Sin(f * 2f * (float)System.Math.PI) * (1f - f);
		if (kind != "scale") transform.eulerAngles = angles;
		if (f < 1f) return;
		if ((args["looptype"] as string) == "loop") elapsed = 0f;
		else { kind = null; Destroy(this); }
	}
}
