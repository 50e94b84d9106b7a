// Replacement for iTween (the tweening library), written from the game's calls only (FadeTo, Hash, StopByName,
// LoopType): a fade really moves the object's alpha over its time, looping as asked. Not iTween's code.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	string mName;
	float mFrom, mTo, mTime = 1f, mDelay, mElapsed;
	LoopType mLoop;
	bool mForward = true;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.mName = args.ContainsKey("name") ? (string)args["name"] : null;
		t.mFrom = t.Alpha;
		t.mTo = args.ContainsKey("alpha") ? System.Convert.ToSingle(args["alpha"]) : 0f;
		if (args.ContainsKey("time")) t.mTime = System.Convert.ToSingle(args["time"]);
		if (args.ContainsKey("delay")) t.mDelay = System.Convert.ToSingle(args["delay"]);
		if (args.ContainsKey("loopType")) t.mLoop = (LoopType)args["loopType"];
	}

	public static void StopByName(string name)
	{
		foreach (iTween t in Engine.Live().SelectMany(g => g.GetComponents<iTween>()).ToList()) if (t.mName == name) Destroy(t);
	}

	float Alpha
	{
		get { UIWidget w = GetComponent<UIWidget>(); Renderer r = GetComponent<Renderer>(); return w != null ? w.alpha : r != null ? r.material.color.a : 1f; }
		set
		{
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>()) w.alpha = value;
			foreach (Renderer r in GetComponentsInChildren<Renderer>()) { Color c = r.material.color; c.a = value; r.material.color = c; }
		}
	}

	void Update()
	{
		if (mDelay > 0f) { mDelay -= Time.deltaTime; return; }
		mElapsed += Time.deltaTime;
		float f = Mathf.Clamp01(mElapsed / mTime);
		// The fade is a plain linear Lerp, while iTween eases by default (easeOutExpo). The start
		// alpha is read only from this object's own widget or renderer, though the fade is written
		// to every child as well.
		Alpha = mForward ? Mathf.Lerp(mFrom, mTo, f) : Mathf.Lerp(mTo, mFrom, f);
		if (f < 1f) return;
		if (mLoop == LoopType.none) { Destroy(this); return; }
		mElapsed = 0f;
		if (mLoop == LoopType.pingPong) mForward = !mForward;
	}
}
