using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the app through the example's scene and commands, each test on a data folder and an
/// album (HOME/Pictures) of its own. The engine's state is static, so a launch resets the static
/// fields, as a new process would.
/// </summary>
public abstract class AppTest : IDisposable
{
	protected string dir = Path.Combine(Path.GetTempPath(), "arphoto-" + Guid.NewGuid().ToString("N"));
	protected string album;

	protected AppTest()
	{
		album = Path.Combine(dir, "home", "Pictures");
		Directory.CreateDirectory(album);
		Environment.SetEnvironmentVariable("HOME", Path.Combine(dir, "home"));
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
	}

	static Dictionary<FieldInfo, object> initial;

	/// <summary>Empties the static lists and puts back each other static field's first value (a new instance for a singleton), then loads the scene.</summary>
	protected void Launch()
	{
		FieldInfo[] fields = typeof(AppControl).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes())
			.Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
		if (initial == null) initial = fields.ToDictionary(f => f, f => f.GetValue(null));
		foreach (FieldInfo f in fields)
		{
			object now = f.GetValue(null), first = initial[f];
			if (now is IDictionary) ((IDictionary)now).Clear();
			else if (now is IList && !(now is Array)) ((IList)now).Clear();
			else if (first != null && !(first is Array) && first.GetType().GetConstructor(Type.EmptyTypes) != null) f.SetValue(null, Activator.CreateInstance(first.GetType()));
			else f.SetValue(null, first);
		}
		Host.Load(dir);
	}

	protected void Run(params string[] commands)
	{
		foreach (string c in commands) Host.Command(c);
	}

	protected void ToArmode()
	{
		Launch();
		Run("tap WelcomeClose", "wait 1.5");
	}

	protected void ToCreate()
	{
		ToArmode();
		Run("tap CreateButton");
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static float Tween(string name) { return Find(name).GetComponent<UITweener>().tweenFactor; }
	protected static AppControl App { get { return Find("AppController").GetComponent<AppControl>(); } }
	protected static int Children(string name) { return Find(name).transform.children.Count; }

	protected string[] Files(string folder)
	{
		return Directory.GetFiles(Path.Combine(dir, folder)).Select(Path.GetFileName).OrderBy(n => n).ToArray();
	}

	/// <summary>Writes a red picture for the camera to show and returns its path.</summary>
	protected string RedPicture()
	{
		string png = Path.Combine(dir, "red.png");
		Texture2D red = new Texture2D(4, 4);
		red.SetPixels(Enumerable.Repeat(new Color(1f, 0f, 0f), 16).ToArray());
		File.WriteAllBytes(png, red.EncodeToPNG());
		return png;
	}

	protected static bool Red(Texture2D t) { return t.GetPixels()[0].r > 0.9f && t.GetPixels()[0].g < 0.1f; }

	protected static Texture2D Image(string path)
	{
		Texture2D t = new Texture2D(2, 2);
		t.LoadImage(File.ReadAllBytes(path));
		return t;
	}

	public void Dispose()
	{
		Assert.Empty(Engine.errors);
		Directory.Delete(dir, true);
	}
}
