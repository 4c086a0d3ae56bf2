// Replacement for NGUI (a Unity UI package no registry here serves): only the members the game's scripts call.
using System.Linq;
using UnityEngine;

public static class NGUITools
{
	// Instantiates the prefab as a child of parent, on parent's layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var child = (GameObject)Object.Instantiate(prefab);
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localRotation = Quaternion.identity;
		child.transform.localScale = Vector3.one;
		child.layer = parent.layer;
		return child;
	}

	// The camera whose cullingMask holds the layer.
	public static Camera FindCameraForLayer(int layer)
	{
		return GameObject.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>())
			.FirstOrDefault(c => c != null && (c.cullingMask & 1 << layer) != 0);
	}
}

// The UI camera's component: raises onScreenResize when the screen size changed since the last frame.
public class UICamera : MonoBehaviour
{
	public static System.Action onScreenResize;
	int width, height;

	void Awake() { width = Screen.width; height = Screen.height; }

	void Update()
	{
		if (width == Screen.width && height == Screen.height) return;
		width = Screen.width;
		height = Screen.height;
		if (onScreenResize != null) onScreenResize();
	}
}

// Lays its children out in name order, in one row, 100 apart.
public class UITable : MonoBehaviour
{
	public void Reposition()
	{
		var children = transform.children.OrderBy(t => t.gameObject.name, System.StringComparer.Ordinal).ToList();
		for (int i = 0; i < children.Count; i++) children[i].localPosition = new Vector3(i * 100, 0, 0);
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

// Fades value from `from` to `to` over duration, by the unscaled frame length, so a slowed scene still fades.
public class TweenAlpha : MonoBehaviour
{
	public float from = 1f, to = 1f, duration = 1f, value;
	float factor = 1f;

	public void PlayForward() { factor = 0f; value = from; }

	void Update()
	{
		if (factor >= 1f) return;
		factor = Mathf.Min(1f, factor + Time.unscaledDeltaTime / duration);
		value = from + (to - from) * factor;
	}
}
