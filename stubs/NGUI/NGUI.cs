// Replacement for NGUI (the Unity UI library the game's screens use), written from the game's calls only:
// widgets that hold what they show (a label's text change is reported to the host through Engine.LabelChanged),
// NGUITools.SetActive, Localization read from the game's strings file, UIButtonMessage. Not NGUI's code.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;
	public int height = 100;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public virtual void MarkAsChanged() { }
}

public class UILabel : UIWidget
{
	string mText = "";
	public Color effectColor = Color.black;
	public int fontSize = 20;
	public bool supportEncoding = true;
	public string text
	{
		get { return mText; }
		set
		{
			string v = value ?? "";
			if (v == mText) return;
			mText = v;
			if (Engine.LabelChanged != null) Engine.LabelChanged(this, mText);
		}
	}
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
	public void MakePixelPerfect() { }
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public int depth;
	public void Refresh() { }
}

public class UICamera : MonoBehaviour
{
	public static GameObject selectedObject;
	public static GameObject hoveredObject;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow;
	public bool hideInactive = true;

	// Lays the active children out in a row, one cell apart.
	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			if (hideInactive && !child.gameObject.activeSelf) continue;
			child.localPosition = new Vector3(cellWidth * i++, 0f, 0f);
		}
		repositionNow = false;
	}

	void Update() { if (repositionNow) Reposition(); }
}

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }
	public Side side = Side.Center;
	public Camera uiCamera;
	public Vector2 relativeOffset;
}

public class UIDraggableCamera : MonoBehaviour
{
	public Vector2 scale = Vector2.one;
	public float momentumAmount = 35f;
	public void ConstrainToBounds(bool immediate) { }
}

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	/// <summary>As NGUI's: the button takes taps while its collider is enabled, and shows its disabled sprite when not.</summary>
	public bool isEnabled
	{
		get { Collider c = GetComponent<Collider>(); return c != null && c.enabled; }
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
			if (target != null) target.spriteName = value ? normalSprite : disabledSprite;
		}
	}
}

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;
	public bool isPlaying { get { return enabled; } }
	public void Reset() { }
	public void ResetToBeginning() { }
}

/// <summary>A click on this object sends functionName to target (this object if unset), as NGUI's UIButtonMessage.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	void OnClick() { if (trigger == Trigger.OnClick) Send(); }

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject t = target == null ? gameObject : target;
		if (includeChildren) t.BroadcastMessage(functionName);
		else t.SendMessage(functionName, gameObject);
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
	public static void SetActiveSelf(GameObject go, bool state) { SetActive(go, state); }
	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject("GameObject");
		go.transform.SetParent(parent.transform, false);
		return go;
	}
	public static void Destroy(UnityEngine.Object obj) { UnityEngine.Object.Destroy(obj); }
}

/// <summary>The game's strings, "key = value" a line, from the Resources file "Localization".</summary>
public static class Localization
{
	static Dictionary<string, string> sStrings;

	public static string Get(string key)
	{
		if (sStrings == null)
		{
			sStrings = new Dictionary<string, string>();
			TextAsset asset = Resources.Load("Localization") as TextAsset;
			if (asset != null)
				foreach (string line in asset.text.Split('\n'))
				{
					int eq = line.IndexOf('=');
					if (eq > 0) sStrings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
				}
		}
		string value;
		return sStrings.TryGetValue(key, out value) ? value : key;
	}
}
