// Stand-in for Unity's player loop. This is the host-side API (the part Unity itself would do):
// Engine.Step/Run drive frames; Engine.AddScene registers a scene builder for Application.LoadLevel;
// Engine.Reset clears the world; LabelChanged/ObjectShown let a host print what the screen shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every Step advances time by exactly this fixed amount, whereas Unity's deltaTime follows
		/// real frame time.
		/// </summary>
		public const float FrameTime = 0.05f;

		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		static readonly List<Timer> sTimers = new List<Timer>();
		static readonly Dictionary<string, Action> sScenes = new Dictionary<string, Action>();

		class Timer { public float at; public Action action; public MonoBehaviour owner; public string method; public float repeat = -1f; }

		/// <summary>Raised when a UILabel's text changes (label, text).</summary>
		public static Action<Component, string> LabelChanged;
		/// <summary>Raised when an object becomes active in the hierarchy, or an active copy is made.</summary>
		public static Action<GameObject> ObjectShown;

		public static void AddScene(string name, Action build) { sScenes[name] = build; }

		public static void Reset()
		{
			foreach (GameObject g in sObjects.ToList()) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			sObjects.Clear(); sCoroutines.Clear(); sTimers.Clear(); sScenes.Clear();
			sInFrame = false; sPendingLevel = null;
			Time.time = 0f; Time.frameCount = 0;
			Application.logCallback = null;
		}

		/// <summary>The player quits: OnApplicationQuit to every script, then the save is written.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in Behaviours().ToList()) Send(b, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames; i++) Step();
		}

		static bool sInFrame;
		static string sPendingLevel;

		public static void Step()
		{
			sInFrame = true;
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			Time.frameCount++;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
			{
				if (b.started || !b.isActiveAndEnabled) continue;
				b.started = true;
				Send(b, "Start");
			}
			// FixedUpdate runs exactly once per Step, just before Update; Unity runs it on its own
			// fixed timestep, zero or more times per frame.
			foreach (MonoBehaviour b in Behaviours().ToList()) if (b.started && b.isActiveAndEnabled) Send(b, "FixedUpdate");
			foreach (MonoBehaviour b in Behaviours().ToList()) if (b.started && b.isActiveAndEnabled) Send(b, "Update");
			foreach (Timer t in sTimers.Where(t => t.at <= Time.time).OrderBy(t => t.at).ToList())
			{
				if (t.repeat > 0f) t.at += t.repeat; else sTimers.Remove(t);
				if (t.owner != null && t.owner.destroyed) { sTimers.Remove(t); continue; }
				Guard(t.action);
			}
			foreach (Coroutine c in sCoroutines.ToList()) Advance(c);
			sCoroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour b in Behaviours().ToList()) if (b.started && b.isActiveAndEnabled) Send(b, "LateUpdate");
			sInFrame = false;
			if (sPendingLevel != null) { string level = sPendingLevel; sPendingLevel = null; LoadScene(level, false); }
		}

		// As Unity, a level asked for during a frame is loaded at the end of that frame.
		internal static void LoadLevel(string name)
		{
			if (sInFrame) sPendingLevel = name;
			else LoadScene(name, false);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return sObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(c => !c.destroyed);
		}

		internal static IEnumerable<GameObject> Live() { return sObjects.Where(g => !g.destroyed); }
		internal static void Register(GameObject g) { sObjects.Add(g); }

		internal static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject r in Live().Where(g => g.transform.parent == null && g.name == parts[0]))
				{
					Transform t = r.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		// Messages: a method of that name on the script (private ones too), as Unity finds them.
		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}

		internal static void Send(Behaviour b, string method) { Send(b, method, null); }
		internal static void Send(Behaviour b, string method, object arg)
		{
			if (b.destroyed) return;
			MethodInfo m = FindMethod(b.GetType(), method);
			if (m == null) return;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 1 ? new[] { ps[0].ParameterType.IsInstanceOfType(arg) ? arg : null } : null;
			Guard(() =>
			{
				object r = m.Invoke(m.IsStatic ? null : b, args);
				if (r is IEnumerator && b is MonoBehaviour) ((MonoBehaviour)b).StartCoroutine((IEnumerator)r);
			});
		}

		// Exceptions in a script are logged and raised to the log callback, as Unity does; the frame goes on.
		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Debug.LogException(e);
			}
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || !c.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Send(b, "Awake");
			if (b.enabled) Send(b, "OnEnable");
		}

		internal static void ActiveChanged(GameObject g, bool active)
		{
			foreach (Transform t in g.transform.SelfAndDescendants().ToList())
			{
				if (t.gameObject != g && !t.gameObject.activeSelf) continue;
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if (active && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
					if (b.enabled) Send(b, active ? "OnEnable" : "OnDisable");
				}
			}
			if (active && ObjectShown != null) ObjectShown(g);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject g = obj as GameObject;
			if (g == null)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour && c.gameObject.activeInHierarchy && ((MonoBehaviour)c).enabled) Send((MonoBehaviour)c, "OnDisable");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform t in g.transform.SelfAndDescendants().Reverse().ToList())
			{
				if (t.gameObject.activeInHierarchy)
					foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
						if (b.enabled) Send(b, "OnDisable");
				// OnDestroy goes to every script in the tree, even ones never awoken because their
				// object was never active. Unity sends OnDestroy only to objects that were once
				// active.
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>()) Send(b, "OnDestroy");
				foreach (Component c in t.gameObject.components) c.destroyed = true;
				t.gameObject.destroyed = true;
				sObjects.Remove(t.gameObject);
			}
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		// Instantiate: the hierarchy and its components copied; references inside it point at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = CloneTree(src, null, map);
			foreach (Component c in copy.transform.SelfAndDescendants().SelectMany(t => t.gameObject.components).ToList())
				if (c is MonoBehaviour) Remap(c, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (copy.activeInHierarchy)
				foreach (Transform t in copy.transform.SelfAndDescendants().Where(t => t.gameObject.activeInHierarchy).ToList())
					foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
					{
						b.awoken = true; Send(b, "Awake");
						if (b.enabled) Send(b, "OnEnable");
					}
			if (copy.activeInHierarchy && ObjectShown != null) ObjectShown(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name + (parent == null ? "(Clone)" : ""));
			g.tag = src.tag; g.layer = src.layer;
			if (!src.activeSelf) g.SetActive(false);
			map[src] = g; map[src.transform] = g.transform;
			// as Unity, the copy stands at the root, where the original stands in the world
			g.transform.SetParent(parent, false);
			g.transform.localPosition = parent == null ? src.transform.position : src.transform.localPosition;
			g.transform.localRotation = parent == null ? src.transform.rotation : src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone copies every field, private and unserialized ones included, and
				// Remap then redirects any of them that point into the copied tree. Unity's
				// Instantiate copies only serialized fields.
				Component cc = (Component)MemberwiseCopy(c);
				cc.mGameObject = g;
				if (cc is MonoBehaviour) { ((MonoBehaviour)cc).started = false; ((MonoBehaviour)cc).awoken = false; }
				g.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform.children.ToList()) CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static readonly MethodInfo sMemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static object MemberwiseCopy(object o) { return sMemberwiseClone.Invoke(o, null); }

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v == null) continue;
					if (map.ContainsKey(v)) f.SetValue(c, map[v]);
					else if (v is Array && typeof(Object).IsAssignableFrom(v.GetType().GetElementType()))
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) { object e = a.GetValue(i); if (e != null && map.ContainsKey(e)) a.SetValue(map[e], i); }
						f.SetValue(c, a);
					}
				}
		}

		// Coroutines: null waits a frame, WaitForSeconds a time, an IEnumerator runs nested,
		// AsyncOperation/WWW/Coroutine until done.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			Advance(c);
			if (!c.done) sCoroutines.Add(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine c in sCoroutines.Where(c => c.owner == owner && (routine == null || c.stack.Contains(routine)))) c.done = true;
		}

		static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
				if (!Ready(c.waiting)) return;
				c.waiting = null;
				IEnumerator top = c.stack.Peek();
				bool more = false;
				try { more = top.MoveNext(); }
				catch (Exception e) { c.done = true; Debug.LogException(e); return; }
				if (!more) { c.stack.Pop(); if (c.stack.Count == 0) c.done = true; continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) ((WaitForSeconds)y).until = Time.time + ((WaitForSeconds)y).seconds;
				if (y is WWW) ((WWW)y).Wait();
				c.waiting = y ?? sNextFrame;
				if (y == null || y is WaitForSeconds) return;
			}
		}

		static readonly object sNextFrame = new object();
		static bool Ready(object w)
		{
			if (w == null) return true;
			if (w == sNextFrame) return true;
			if (w is WaitForSeconds) return Time.time >= ((WaitForSeconds)w).until - 1e-4f;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).done;
			// Any other yielded object counts as ready, so Advance resumes the coroutine in the
			// same frame. Unity treats an unknown yield value like null and waits one frame.
			return true;
		}

		internal static void Schedule(float at, Action action) { sTimers.Add(new Timer { at = at, action = action }); }

		internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			sTimers.Add(new Timer { at = Time.time + delay, owner = owner, method = method, repeat = repeat, action = () => Send(owner, method) });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			sTimers.RemoveAll(t => t.owner == owner && (method == null || t.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return sTimers.Any(t => t.owner == owner && t.method == method);
		}

		internal static void LoadScene(string name, bool additive)
		{
			if (!additive)
				foreach (GameObject g in Live().Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(g);
			Action build;
			if (!additive) Application.loadedLevelName = name;
			if (!sScenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded: no builder registered"); return; }
			build();
			if (additive) return;
			// The index passed to OnLevelWasLoaded is the scene's position in AddScene
			// registration order, not a build index as in Unity.
			int index = sScenes.Keys.ToList().IndexOf(name);
			foreach (MonoBehaviour b in Behaviours().ToList()) Send(b, "OnLevelWasLoaded", index);
		}

		/// <summary>
		/// Host help: gives each unset public field of a scene component a blank placeholder named as the field
		/// (a child object, with the component the field asks for; an array gets arrayLength of them). Objects whose
		/// field name says dialog/dlg start hidden, as a scene's dialogs do. Placeholders of game scripts are filled too.
		/// </summary>
		public static T Fill<T>(T component, int arrayLength = 5) where T : Component { Fill(component, arrayLength, 0); return component; }

		static void Fill(Component c, int arrayLength, int depth)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (f.GetValue(c) != null && !(f.GetValue(c) is Object && (Object)f.GetValue(c) == null)) continue;
					Type ft = f.FieldType;
					if (ft.IsArray && IsPlaceholderType(ft.GetElementType()))
					{
						Array a = Array.CreateInstance(ft.GetElementType(), arrayLength);
						for (int i = 0; i < arrayLength; i++) a.SetValue(Placeholder(c, f.Name + i, ft.GetElementType(), arrayLength, depth), i);
						f.SetValue(c, a);
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
					else if (IsPlaceholderType(ft)) f.SetValue(c, Placeholder(c, f.Name, ft, arrayLength, depth));
				}
		}

		static bool IsPlaceholderType(Type t)
		{
			return t == typeof(GameObject) || t == typeof(AudioClip) || t == typeof(Material) || t == typeof(Texture)
				|| (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
		}

		static object Placeholder(Component owner, string name, Type type, int arrayLength, int depth)
		{
			if (type == typeof(AudioClip)) return new AudioClip { name = name };
			if (type == typeof(Material)) return new Material { name = name };
			if (type == typeof(Texture)) return new Texture { name = name };
			GameObject g = new GameObject(name);
			g.transform.SetParent(owner.transform, false);
			string lower = name.ToLowerInvariant();
			if (lower.Contains("dialog") || lower.Contains("dlg")) g.SetActive(false);
			if (type == typeof(GameObject)) return g;
			if (type == typeof(Transform)) return g.transform;
			Component c = g.AddComponent(type);
			if (depth < 2 && c is MonoBehaviour) Fill(c, arrayLength, depth + 1);
			return c;
		}
	}
}
