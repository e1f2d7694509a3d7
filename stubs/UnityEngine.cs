// Stand-in for the Unity engine, the scripts' host, not rebuilt here: what the scripts and a host call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine;

public class Object
{
	public static implicit operator bool(Object o) => o is Component c ? c.gameObject : o is GameObject g ? GameObject.all.Contains(g) : o != null;
	/// <summary>
	/// Removes the object at once, whereas Unity destroys it only after the current frame's
	/// updates.
	/// </summary>
	public static void Destroy(GameObject o) => GameObject.all.Remove(o);
	public static void DontDestroyOnLoad(Component o) => o.gameObject.kept = true;
}

public class GameObject : Object
{
	public static readonly List<GameObject> all = new();
	internal readonly List<Component> components = new();
	internal bool kept;
	public string name;
	public bool activeSelf = true;
	public readonly Transform transform;

	public GameObject(string name)
	{
		this.name = name;
		all.Add(this);
		transform = AddComponent<Transform>();
	}

	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public static GameObject Find(string name) => all.Find(o => o.name == name);

	/// <summary>
	/// Runs no Awake, unlike Unity, which calls it as the component is added.
	/// </summary>
	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	// Update first resumes due coroutines.
	public void SendMessage(string method, object value = null)
	{
		// A method that no component has is skipped silently, whereas Unity's SendMessage by
		// default logs an error.
		foreach (var component in components.ToArray())
		{
			if (method == "Update") (component as MonoBehaviour)?.Resume();
			var type = component.GetType();
			(type.GetMethod(method, Public | NonPublic | Instance) ?? type.BaseType.GetMethod(method, NonPublic | Instance))?.Invoke(component, value == null ? null : new[] { value });
		}
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public GUIText guiText => GetComponent<GUIText>();
	public GUITexture guiTexture => GetComponent<GUITexture>();
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	// Its own object's, then each child's in child order.
	public T[] GetComponentsInChildren<T>() => gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
}

public class Transform : Component, IEnumerable
{
	internal readonly List<Transform> children = new();
	public Vector3 position;
	public Transform parent { set => value.children.Add(this); }
	public IEnumerator GetEnumerator() => children.GetEnumerator();
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
	readonly List<(float at, IEnumerator routine)> waiting = new();

	// Runs to the next yield; a WaitForSeconds resumes at the first Update after it.
	public void StartCoroutine(IEnumerator routine)
	{
		if (routine.MoveNext()) waiting.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
	}

	internal void Resume()
	{
		foreach (var wait in waiting.ToArray()) if (Time.time >= wait.at && waiting.Remove(wait)) StartCoroutine(wait.routine);
	}
}

public record WaitForSeconds(float seconds);

public class GUIText : Behaviour { public TextAnchor anchor; public Font font; public string text; }
public class GUITexture : Behaviour { public Texture2D texture; }
public enum TextAnchor { MiddleCenter }
public enum KeyCode { BackQuote }
public class Texture2D : Object { }
public class Font : Object { }
public class Collider : Component { }
public struct Vector3 { public Vector3(float x, float y, float z) { } }
public struct Rect { public Rect(float x, float y, float width, float height) { } }
public class GUIStyle { public int fontSize; public GUIStyleState normal = new(); }
public class GUIStyleState { public Color textColor; }

public class Animator : Behaviour
{
	readonly Dictionary<string, bool> bools = new();
	public void SetBool(string name, bool value) => bools[name] = value;
	public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class ParticleSystem : Component { public bool isPlaying; public void Play() => isPlaying = true; }
public class AudioSource : Behaviour { public bool isPlaying; public void Play() => isPlaying = true; }

public enum Color { clear, red, yellow, green, blue }

public static class GUI
{
	/// <summary>
	/// Prints the colour and text instead of drawing them at the given position, as Unity does.
	/// </summary>
	public static void Label(Rect position, string text, GUIStyle style) => System.Console.WriteLine("[" + style.normal.textColor + "] " + text);
}

public static class Mathf { public static int CeilToInt(float f) => (int)System.Math.Ceiling(f); }

public static class Input
{
	public static readonly HashSet<string> held = new();
	public static readonly HashSet<KeyCode> down = new();
	public static bool GetKey(string name) => held.Contains(name);
	public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}

public static class Time { public static float timeScale = 1, deltaTime, time; }

public static class Application
{
	public static bool isLoadingLevel;
	public static object loadedLevel;
	public static event System.Action quitting;
	public static void Quit() => quitting?.Invoke();

	// Lasts until the host has built the new scene.
	public static void LoadLevel(object level)
	{
		loadedLevel = level;
		isLoadingLevel = true;
		GameObject.all.RemoveAll(o => !o.kept);
	}
}

public static class PlayerPrefs
{
	static readonly Dictionary<string, int> ints = new();
	/// <summary>
	/// Values live only in memory for the run, unlike Unity's, which are saved to disk.
	/// </summary>
	public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
	public static void SetInt(string key, int value) => ints[key] = value;
	public static void DeleteAll() => ints.Clear();
}
