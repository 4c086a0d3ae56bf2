// Stand-in for the Unity engine (not the engine): the objects, components, scene and frame that the game's
// scripts call. Application.RunFrame runs one frame as the player does; a scene is built by hand.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	internal bool destroyed;

	public static Object Instantiate(Object original) { return ((GameObject)original).Clone(null, "(Clone)"); }

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		var copy = (GameObject)Instantiate(original);
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}

	public static void Destroy(Object obj)
	{
		if (obj == null || obj.destroyed) return;
		// Destroy takes effect at once here, removing the object and calling OnDestroy straight
		// away, while Unity delays destruction until after the current Update loop.
		if (obj is Component c) c.gameObject.components.Remove(c);
		else ((GameObject)obj).transform.SetParent(null);
		obj.Gone();
	}

	public static void DestroyImmediate(Object obj) { Destroy(obj); }

	public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).kept = true; }

	public static Object FindObjectOfType(Type type)
	{
		return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	internal virtual void Gone() { destroyed = true; }
}

public class GameObject : Object
{
	internal static List<GameObject> scene = new List<GameObject>();
	internal List<Component> components = new List<Component>();
	internal bool kept;
	public string name;
	public string tag = "Untagged";
	public int layer;
	public bool activeSelf = true;
	public Transform transform;

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		scene.Add(this);
	}

	public bool active { get { return activeSelf; } set { activeSelf = value; } }
	/// <summary>
	/// Activating or deactivating here calls no OnEnable, OnDisable or Awake, unlike Unity, which
	/// calls them when the active state changes.
	/// </summary>
	public void SetActive(bool value) { activeSelf = value; }
	public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

	/// <summary>
	/// Awake waits for the next Application.RunFrame here, while Unity calls Awake on an active
	/// object during AddComponent itself.
	/// </summary>
	public Component AddComponent(Type type)
	{
		foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
			if (GetComponent(need.type) == null) AddComponent(need.type);
		var c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

	// Calls the method on every MonoBehaviour of the object, disabled ones too, as Unity does.
	public void SendMessage(string methodName)
	{
		// A method that no component has is skipped silently here, while Unity's default
		// SendMessage logs an error when nothing receives it.
		foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName);
	}

	// By name among active objects; a leading '/' means a root object.
	public static GameObject Find(string name)
	{
		return scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name.TrimStart('/') && (name[0] != '/' || g.transform.parent == null));
	}

	public static GameObject[] FindGameObjectsWithTag(string tag) { return scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }

	internal GameObject Clone(Transform parent, string suffix)
	{
		var copy = new GameObject(name + suffix) { tag = tag, layer = layer, activeSelf = activeSelf };
		// Components are copied field by field, so a reference to another object in the copied
		// hierarchy still points at the original, while Unity's Instantiate redirects such
		// references to the copies.
		copy.components = components.Select(c => c.Copy(copy)).ToList();
		copy.transform = copy.GetComponent<Transform>();
		copy.transform.SetParent(parent);
		foreach (var child in transform.children) child.gameObject.Clone(copy.transform, "");
		return copy;
	}

	internal override void Gone()
	{
		base.Gone();
		scene.Remove(this);
		foreach (var child in transform.children.ToList()) child.gameObject.Gone();
		foreach (var c in components.ToList()) c.Gone();
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }

	internal virtual Component Copy(GameObject owner)
	{
		var c = (Component)MemberwiseClone();
		c.gameObject = owner;
		return c;
	}
}

// Position and rotation are kept local to the parent; scale is not carried into world space.
public class Transform : Component
{
	Transform p;
	internal List<Transform> children = new List<Transform>();
	Quaternion lr = Quaternion.identity;
	public Vector3 localPosition;
	public Vector3 localScale = Vector3.one;

	public Quaternion localRotation { get { return lr; } set { lr = value.Normalized(); } }

	// Setting it keeps the world position and rotation, as Unity does.
	public Transform parent
	{
		get { return p; }
		set { Vector3 pos = position; Quaternion rot = rotation; SetParent(value); position = pos; rotation = rot; }
	}

	internal void SetParent(Transform value)
	{
		if (p != null) p.children.Remove(this);
		p = value;
		if (p != null) p.children.Add(this);
	}

	public Vector3 position
	{
		get { return p == null ? localPosition : p.position + p.rotation * localPosition; }
		set { localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position); }
	}

	public Quaternion rotation
	{
		get { return p == null ? lr : p.rotation * lr; }
		set { lr = p == null ? value.Normalized() : Quaternion.Inverse(p.rotation) * value.Normalized(); }
	}

	public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }

	public void Rotate(Vector3 eulerAngles) { localRotation = lr * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }

	internal override Component Copy(GameObject owner)
	{
		var t = (Transform)base.Copy(owner);
		t.p = null;
		t.children = new List<Transform>();
		return t;
	}
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	internal bool awoken, started;

	public static void print(object message) { Console.WriteLine(message); }

	internal void Call(string method)
	{
		GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	internal override Component Copy(GameObject owner)
	{
		var b = (MonoBehaviour)base.Copy(owner);
		b.awoken = b.started = false;
		return b;
	}

	internal override void Gone()
	{
		base.Gone();
		Call("OnDestroy");
	}
}

public class Camera : Behaviour
{
	public int cullingMask = -1;
	public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
}

public class GUIText : Behaviour { public int fontSize; }
public class GUITexture : Behaviour { public Rect pixelInset; }
public class Rigidbody : Component { }
public class ConfigurableJoint : Component { public Rigidbody connectedBody; }
public class AudioListener : Behaviour { public static float volume = 1f; }

public class ExecuteInEditMode : Attribute { }
public class HideInInspector : Attribute { }

public class RequireComponent : Attribute
{
	internal Type type;
	public RequireComponent(Type type) { this.type = type; }
}

public static class Screen
{
	public static int width = 1280, height = 720;
}

public static class Time
{
	public static float timeScale = 1f;
	public static float unscaledDeltaTime = 0.02f;
}

public static class Application
{
	public static bool isPlaying = true, isWebPlayer;
	public static string loadedLevelName;
	public static int loadedLevel;

	public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	public static void ExternalEval(string script) { Console.WriteLine("ExternalEval " + script); }

	/// <summary>
	/// Each overload sets only the name or only the index it is given, while Unity updates both
	/// loadedLevel and loadedLevelName.
	/// </summary>
	public static void LoadLevel(string name) { Unload(); loadedLevelName = name; }
	public static void LoadLevel(int index) { Unload(); loadedLevel = index; }

	// Removes each root object that DontDestroyOnLoad did not keep; the next scene is built by hand.
	static void Unload()
	{
		foreach (var g in GameObject.scene.Where(g => g.transform.parent == null && !g.kept).ToList()) Object.Destroy(g);
	}

	// One frame: Awake, then Start, once each, then Update, over the scene as it was when the frame began.
	public static void RunFrame()
	{
		var all = GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		foreach (var b in all) if (!b.awoken && !b.destroyed) { b.awoken = true; b.Call("Awake"); }
		foreach (var b in all) if (!b.started && b.enabled && !b.destroyed) { b.started = true; b.Call("Start"); }
		foreach (var b in all) if (b.started && b.enabled && !b.destroyed) b.Call("Update");
	}
}

public static class Resources
{
	// Reads the placeholder Resources/<path>.txt beside the build: one component class name a line.
	public static Object Load(string path)
	{
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
		if (!File.Exists(file)) return null;
		var prefab = new GameObject(Path.GetFileName(path));
		GameObject.scene.Remove(prefab);
		foreach (string line in File.ReadAllLines(file).Where(l => l.Trim() != ""))
			prefab.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(line) ?? a.GetType("UnityEngine." + line)).First(t => t != null));
		return prefab;
	}
}
