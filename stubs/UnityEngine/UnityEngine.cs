// A plain stand-in for the Unity engine, not the engine itself: only what the game's scripts call,
// doing the real work in memory (scene objects, the player loop, IMGUI calls recorded as text,
// PlayerPrefs in a file, scene loading). Host is the engine's own side, driven by the example and
// the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Host
{
	public static List<GameObject> Objects = new List<GameObject>();
	// What the last frame drew: label text, "[button text]", "<texture name>".
	public static List<string> Drawn = new List<string>();
	public static Action<string> BuildScene;
	public static string Click, PendingLevel;
	public static KeyCode? Key;
	public static float? Slide;
	public static bool Quitting;

	public static void Load(string name)
	{
		PendingLevel = null;
		foreach (var o in Objects.ToList()) Object.Destroy(o);
		Application.loadedLevelName = name;
		BuildScene?.Invoke(name);
	}

	// One frame: Start once before a behaviour's first Update, then Update, then OnGUI, on the
	// behaviours of active objects; the host's input holds for this frame only.
	public static void Frame(float seconds = 1)
	{
		// Each frame lasts a fixed number of seconds, one by default, instead of Unity's measured
		// frame time.
		Time.deltaTime = seconds * Time.timeScale;
		Drawn.Clear();
		var live = Objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		foreach (var b in live.Where(b => !b.started))
		{
			b.started = true;
			Call(b, "Start");
		}
		foreach (var b in live) if (b) Call(b, "Update");
		foreach (var b in live) if (b) Call(b, "OnGUI");
		Click = null;
		Key = null;
		Slide = null;
		if (PendingLevel != null) Load(PendingLevel);
	}

	static void Call(MonoBehaviour b, string method) =>
		b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(b, null);
}

public class Object
{
	public string name;
	internal bool destroyed;

	public static implicit operator bool(Object o) => o != null && !o.destroyed;

	public static Object FindObjectOfType(Type type) =>
		Host.Objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

	/// <summary>
	/// Destruction takes effect at once here, removing the object from the scene immediately,
	/// whereas Unity defers it until after the current Update loop.
	/// </summary>
	public static void Destroy(Object obj)
	{
		obj.destroyed = true;
		if (obj is GameObject g)
		{
			Host.Objects.Remove(g);
			g.components.ForEach(c => c.destroyed = true);
		}
	}
}

public class GameObject : Object
{
	internal List<Component> components = new List<Component>();

	public GameObject(string name = "GameObject")
	{
		this.name = name;
		Host.Objects.Add(this);
	}

	public bool activeSelf { get; private set; } = true;
	public void SetActive(bool value) => activeSelf = value;
	public GameObject gameObject => this;
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	public Component AddComponent(Type type)
	{
		foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
		var c = (Component)Activator.CreateInstance(type);
		c.name = name;
		c.gameObject = this;
		components.Add(c);
		return c;
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
	internal bool started;
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute
{
	public Type type;
	public RequireComponent(Type type) => this.type = type;
}

public static class Time
{
	public static float timeScale = 1, deltaTime;
}

public static class Application
{
	public static string loadedLevelName { get; internal set; }
	public static void LoadLevel(string name) => Host.PendingLevel = name;
	public static void Quit() => Host.Quitting = true;
}

public static class PlayerPrefs
{
	static string path = "PlayerPrefs.txt";
	static Dictionary<string, int> values;

	public static string Path
	{
		get => path;
		set { path = value; values = null; }
	}

	static Dictionary<string, int> Values => values ??= File.Exists(path)
		? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
		: new Dictionary<string, int>();

	public static int GetInt(string key) => Values.TryGetValue(key, out var v) ? v : 0;
	public static void SetInt(string key, int value) => Values[key] = value;
	public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
}

public static class GUI
{
	public static GUISkin skin = new GUISkin();

	public static void Label(Rect position, string text) => Host.Drawn.Add(text);
	public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);

	/// <summary>
	/// The position is ignored: the button reports a press when the host's click text equals its
	/// label, unlike Unity, which tests the mouse against the rectangle.
	/// </summary>
	public static bool Button(Rect position, string text)
	{
		Host.Drawn.Add("[" + text + "]");
		return Host.Click == text;
	}

	public static void Box(Rect position, Texture2D image) => DrawTexture(position, image);

	public static void DrawTexture(Rect position, Texture2D image)
	{
		if (image) Host.Drawn.Add("<" + image.name + ">");
	}

	public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) =>
		Math.Clamp(Host.Slide ?? value, leftValue, rightValue);
}

public class GUISkin : Object
{
	public GUIStyle label = new GUIStyle();
	public GUIStyle[] customStyles = new GUIStyle[0];
}

public class GUIStyle
{
	public TextAnchor alignment;
	public int fontSize;
}

public enum TextAnchor { UpperLeft, UpperCenter, UpperRight }

public struct Rect
{
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) => (this.x, this.y, this.width, this.height) = (x, y, width, height);
}

public class Texture2D : Object
{
	public int width, height;
	public Texture2D(int width, int height) => (this.width, this.height) = (width, height);
}

public enum KeyCode { P }

public static class Input
{
	public static bool GetKeyDown(KeyCode key) => Host.Key == key;
}

public static class Screen
{
	public static int width = 1280, height = 720;
	public static bool fullScreen;
}

public static class AudioListener
{
	public static float volume = 1;
}

public static class Mathf
{
	public static float Floor(float f) => (float)Math.Floor(f);
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
}
