// Stand-in for the Unity engine's value types and services (math, Input, Time, Screen, Application, Debug,
// Camera, renderers, audio, attributes), plain: the host sets Input, Screen and Application's data path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

		/// <summary>The unsigned angle between two vectors, 0 to 180 degrees.</summary>
		public static float Angle(Vector2 from, Vector2 to)
		{
			float m = from.magnitude * to.magnitude;
			if (m < 1e-15f) return 0f;
			return (float)Math.Acos(Mathf.Clamp((from.x * to.x + from.y * to.y) / m, -1f, 1f)) * Mathf.Rad2Deg;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
	}

	/// <summary>
	/// Holds no components, so its identity carries no rotation values, unlike Unity's identity of
	/// (0, 0, 0, 1).
	/// </summary>
	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public override string ToString() { return "RGBA(" + r.ToString("0.000") + ", " + g.ToString("0.000") + ", " + b.ToString("0.000") + ", " + a.ToString("0.000") + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct Plane
	{
		public Vector3 normal;
		public float distance;
		public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }

		/// <summary>The distance along the ray to the plane; false when the ray runs parallel to it or away from it.</summary>
		public bool Raycast(Ray ray, out float enter)
		{
			float along = Vector3.Dot(ray.direction, normal);
			enter = 0f;
			if (Math.Abs(along) < 1e-6f) return false;
			enter = (-Vector3.Dot(ray.origin, normal) - distance) / along;
			return enter > 0f;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0), Rad2Deg = (float)(180.0 / Math.PI);
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Asin(float f) { return (float)Math.Asin(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float time;
		/// <summary>
		/// Fixed at a thirtieth of a second, where Unity measures each frame's actual duration.
		/// </summary>
		public static float deltaTime = 1f / 30f;
	}

	/// <summary>The screen: its size and its pixels, what the camera shows (blank until the host sets them).</summary>
	public static class Screen
	{
		/// <summary>
		/// Fixed defaults that the host may change, where Unity reports the size of the actual
		/// display.
		/// </summary>
		public static int width = 1080, height = 1920;
		public static Color[] pixels;
	}

	public static class Application
	{
		public static string persistentDataPath;
		public static bool quit;
		public static void Quit() { quit = true; }
		/// <summary>
		/// Only prints the address, where Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		/// <summary>As on a phone, the file name is appended to persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename)
		{
			// Writes the file at once from Screen.pixels, or a blank picture when they are unset,
			// while Unity captures the rendered frame at the end of the frame.
			Texture2D shot = new Texture2D(Screen.width, Screen.height);
			if (Screen.pixels != null) shot.SetPixels(Screen.pixels);
			File.WriteAllBytes(persistentDataPath + "/" + filename, shot.EncodeToPNG());
		}
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>This frame's input, set by the host and cleared at the end of each frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static bool[] mouseDown = new bool[3], mouseHeld = new bool[3], mouseUp = new bool[3];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButton(int button) { return mouseHeld[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }

		internal static void Clear()
		{
			touches = new Touch[0];
			keysDown.Clear();
			mouseDown = new bool[3];
			// Held buttons are cleared every frame, so the host must set them again each frame,
			// whereas Unity's GetMouseButton stays true for as long as the button is down.
			mouseHeld = new bool[3];
			mouseUp = new bool[3];
		}
	}

	/// <summary>An orthographic camera looking along its forward axis; orthographicSize is half the view's height.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 1f;

		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault();
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float half = orthographicSize, halfWidth = half * Screen.width / Screen.height;
			// Offsets along world x and y from the camera's position and ignores its rotation,
			// which Unity's conversion applies.
			return transform.position + new Vector3((p.x / Screen.width * 2f - 1f) * halfWidth, (p.y / Screen.height * 2f - 1f) * half, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), transform.forward); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material own;
		public bool enabled = true;
		public string sortingLayerName;
		public int sortingOrder;
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float startWidth, endWidth, widthMultiplier;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// Only prints the clip's name, and no sound plays.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("PlayOneShot " + (clip == null ? "" : clip.name)); }
	}

	public class Font : Object { }

	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
