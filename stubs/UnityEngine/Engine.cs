// Stand-in for the Unity engine (the host): its object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour) and its player loop, plain, with Unity's lifecycle rules. Engine.Frame is the
// host's call for one frame; Engine.Pause sends OnApplicationPause.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Example")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		static bool Gone(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (Gone(a) && Gone(b)) || (object)a == (object)b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object obj, float t = 0f) { Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		/// <summary>
		/// The original is cast to GameObject, so passing a component throws here; Unity copies
		/// that component's GameObject and returns the copy's component.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }

		/// <summary>
		/// The rotation is ignored here; Unity sets it on the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Clone((GameObject)original);
			copy.transform.position = position;
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.components.OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool live, active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
			live = true;
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			Engine.Sync(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// The inspector gives null serializable fields (and lists) an instance of their own.
			for (Type t = type; t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (f.GetValue(c) == null && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(c, Activator.CreateInstance(f.FieldType));
			components.Add(c);
			Engine.components.Add(c);
			if (live) Engine.Wake(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Engine.Walk(this, g => found.AddRange(g.components.OfType<T>()));
			return found.ToArray();
		}

		/// <summary>
		/// A method name that no component has is skipped silently here; Unity's default
		/// SendMessage logs an error when a message has no receiver.
		/// </summary>
		public void SendMessage(string method)
		{
			foreach (Component c in components.ToArray()) Engine.Call(c, method);
		}

		public void BroadcastMessage(string method)
		{
			// Children are read after this object's receivers ran, so one that was just moved here hears it too.
			if (!activeInHierarchy) return;
			SendMessage(method);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(method);
		}

		/// <summary>
		/// Compares the whole name only; Unity's GameObject.Find also follows a path when the name
		/// contains slashes.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string method) { gameObject.SendMessage(method); }
		public void BroadcastMessage(string method) { gameObject.BroadcastMessage(method); }

		internal Component Copy()
		{
			// MemberwiseClone copies every field, private ones too, and shares lists and arrays
			// with the original; Unity's Instantiate copies serialized fields, giving each list a
			// new instance.
			Component c = (Component)MemberwiseClone();
			c.awake = c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		// Positions are kept in world space; a parent's move does not carry its children.
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }

		public void SetParent(Transform newParent)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			Engine.Sync(gameObject);
		}

		// Sees inactive children too.
		public Transform Find(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }

		/// <summary>
		/// Adds the angles to eulerAngles; Unity composes a rotation about the object's local axes,
		/// which matches simple addition only in some cases, such as turns about z alone.
		/// </summary>
		public void Rotate(Vector3 euler) { eulerAngles = eulerAngles + euler; }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			if (d.magnitude == 0f) return;
			eulerAngles = new Vector3(-Mathf.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, eulerAngles.z);
		}

		public Vector3 forward
		{
			get
			{
				float pitch = eulerAngles.x * Mathf.Deg2Rad, yaw = eulerAngles.y * Mathf.Deg2Rad;
				return new Vector3(Mathf.Cos(pitch) * Mathf.Sin(yaw), -Mathf.Sin(pitch), Mathf.Cos(pitch) * Mathf.Cos(yaw));
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName) { Engine.Run(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			if (repeatRate <= 0f) throw new ArgumentException("InvokeRepeating: the repeat rate must be above 0");
			Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
	}

	/// <summary>The player loop: frames, lifecycle messages, coroutines, invokes and destroys.</summary>
	public static class Engine
	{
		internal class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public float until; public bool endOfFrame; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Repeat> invokes = new List<Repeat>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int frameCount;
		/// <summary>True while the end-of-frame coroutines run: the frame is drawn and the screen can be read.</summary>
		internal static bool frameDrawn;
		/// <summary>Exceptions thrown by the app's code; Unity logs them and goes on.</summary>
		public static List<Exception> errors = new List<Exception>();

		public static void Frame()
		{
			frameCount++;
			Time.time += Time.deltaTime;
			foreach (Component c in components.ToArray())
				if (!c.started && Running(c)) { c.started = true; Call(c, "Start"); }
			foreach (Component c in components.ToArray())
				if (c.started && Running(c)) Call(c, "Update");
			foreach (Repeat r in invokes.ToArray())
				if (invokes.Contains(r) && !r.owner.destroyed && r.next <= Time.time + 0.0001f) { r.next += r.rate; Call(r.owner, r.method); }
			foreach (Routine r in routines.ToArray())
				if (!r.endOfFrame && r.frame < frameCount && r.until <= Time.time + 0.0001f) Step(r);
			frameDrawn = true;
			foreach (Routine r in routines.ToArray())
				if (r.endOfFrame) Step(r);
			frameDrawn = false;
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time + 0.0001f) { destroys.Remove(d); DestroyNow(d.Key); }
			Input.Clear();
		}

		public static void Pause(bool paused)
		{
			foreach (Component c in components.ToArray())
				if (Running(c)) Call(c, "OnApplicationPause", paused);
		}

		static bool Running(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled); }

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (!methods.ContainsKey(key))
			{
				MethodInfo m = null;
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				methods[key] = m;
			}
			return methods[key];
		}

		/// <summary>Calls a message method by name, with the value when it takes one; false when there is none.</summary>
		internal static bool Call(Component c, string name, object value = null)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null) return false;
			try { m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { Fail(e.InnerException); }
			return true;
		}

		static void Fail(Exception e)
		{
			errors.Add(e);
			Console.WriteLine("Exception: " + e);
		}

		internal static void Wake(Component c)
		{
			if (!c.awake) { c.awake = true; Call(c, "Awake"); }
			if (!(c is Behaviour) || ((Behaviour)c).enabled) Call(c, "OnEnable");
		}

		/// <summary>Sends Awake/OnEnable or OnDisable where an object's activity in the hierarchy changed.</summary>
		internal static void Sync(GameObject g)
		{
			bool now = g.activeInHierarchy;
			if (now != g.live)
			{
				g.live = now;
				foreach (Component c in g.components.ToArray())
					if (now) Wake(c);
					else if (c.awake && (!(c is Behaviour) || ((Behaviour)c).enabled)) Call(c, "OnDisable");
			}
			foreach (Transform child in g.transform.children.ToArray()) Sync(child.gameObject);
		}

		/// <summary>Visits an active object and its active descendants, depth first.</summary>
		internal static void Walk(GameObject g, Action<GameObject> visit)
		{
			if (!g.activeInHierarchy) return;
			visit(g);
			foreach (Transform child in g.transform.children.ToArray()) Walk(child.gameObject, visit);
		}

		static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is Texture) { o.destroyed = true; if (o is Texture2D) Texture2D.live--; return; }
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				if (c.awake && Running(c)) Call(c, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				components.Remove(c);
				return;
			}
			g.destroyed = true;
			Sync(g);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			Forget(g);
		}

		static void Forget(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			foreach (Component c in g.components) { c.destroyed = true; components.Remove(c); }
			invokes.RemoveAll(r => r.owner.gameObject == g);
			foreach (Transform child in g.transform.children) Forget(child.gameObject);
		}

		/// <summary>Instantiate: copies the object, its children and components, with references inside the copy pointed at the copy.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values.ToArray())
			{
				Component c = o as Component;
				if (c == null || c is Transform) continue;
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(c) as Object;
						if ((object)value != null && map.ContainsKey(value)) f.SetValue(c, map[value]);
					}
			}
			Sync(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.live = false;
			copy.active = original.activeSelf;
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.transform.position = original.transform.position;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component k = c.Copy();
				k.gameObject = copy;
				copy.components.Add(k);
				components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in original.transform.children)
			{
				Transform childCopy = CopyTree(child.gameObject, map).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy);
			}
			return copy;
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			Step(new Routine { owner = owner, steps = steps });
		}

		// Runs a coroutine to its next yield; it stops with its GameObject.
		static void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.owner.gameObject.activeInHierarchy) return;
			bool more = false;
			try { more = r.steps.MoveNext(); }
			catch (Exception e) { Fail(e); }
			if (!more) return;
			// Only WaitForSeconds and WaitForEndOfFrame are recognised, and any other yielded
			// value waits one frame; a yielded IEnumerator is not run, unlike in Unity, which
			// waits for it.
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frameCount;
			r.until = Time.time + (wait != null ? wait.seconds : 0f);
			r.endOfFrame = r.steps.Current is WaitForEndOfFrame;
			routines.Add(r);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }
}
