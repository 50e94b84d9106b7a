// Stand-ins for Unity's physics, rendering, animation and audio components: they hold their properties and
// print what a device would do; no physics, rendering or sound is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public RigidbodyConstraints constraints;
		public bool detectCollisions = true;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>
		/// ForceMode.Acceleration lands in the else branch and is divided by mass; Unity's
		/// Acceleration mode ignores mass. Every force changes velocity at once, with no physics
		/// step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { velocity += mode == ForceMode.VelocityChange || mode == ForceMode.Impulse ? force / (mode == ForceMode.Impulse ? mass : 1f) : force * Time.deltaTime / mass; }
		public void AddTorque(Vector3 torque) { angularVelocity += torque * Time.deltaTime / mass; }
		public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
		public void WakeUp() { }
		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
	}
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; public Vector3 center; }
	public class SphereCollider : Collider { public float radius = 0.5f; public Vector3 center; }
	public class MeshCollider : Collider { public bool convex; }

	public class Collision
	{
		public Collider collider { get; private set; }
		public Collision(Collider collider) { this.collider = collider; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Shader shader;
		readonly Dictionary<string, Color> mColors = new Dictionary<string, Color>();
		public void SetColor(string prop, Color c) { mColors[prop] = c; if (prop == "_Color") color = c; }
		public Color GetColor(string prop) { Color c; return mColors.TryGetValue(prop, out c) ? c : color; }
		/// <summary>
		/// The property name is ignored, so any texture's offset lands in mainTextureOffset; Unity
		/// sets the named property.
		/// </summary>
		public void SetTextureOffset(string prop, Vector2 offset) { mainTextureOffset = offset; }
	}
	/// <summary>
	/// A shader is made for any name; Unity's Shader.Find gives null for an unknown shader.
	/// </summary>
	public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mMaterial;
		public Material material { get { return mMaterial ?? (mMaterial = new Material()); } set { mMaterial = value; } }
		/// <summary>
		/// sharedMaterial is the same object as material here, while Unity's material getter makes
		/// a per-renderer copy of the shared one.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		/// <summary>
		/// Always a one-element array, and the setter keeps only value[0]; Unity keeps every
		/// material slot.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
		public float orthographicSize = 1f;
		public float fieldOfView = 60f;
		public int cullingMask = -1;
		public float depth;
	}

	public class Light : Behaviour { public float intensity = 1f; public Color color = Color.white; }

	public class AnimationState
	{
		public float speed = 1f;
		public float time;
		public float length = 1f;
		public WrapMode wrapMode;
	}
	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();
		public string playing;
		public WrapMode wrapMode;
		public bool isPlaying { get { return playing != null; } }
		public AnimationState this[string name]
		{
			// Any name gets a fresh state here, where Unity gives null for a clip the Animation
			// does not have.
			get { AnimationState s; if (!mStates.TryGetValue(name, out s)) mStates[name] = s = new AnimationState(); return s; }
		}
		public bool Play() { playing = "default"; return true; }
		/// <summary>
		/// Play always succeeds and playing stays set until Stop; in Unity a Once clip stops
		/// playing at its end.
		/// </summary>
		public bool Play(string name) { playing = name; return true; }
		public void CrossFade(string name) { playing = name; }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state;
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters.Remove(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void Play(string stateName) { state = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
	}

	public class AudioClip : Object { public float length = 1f; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool mute;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
		public void PlayOneShot(AudioClip c, float volumeScale)
		{
			if (c != null && Environment.GetEnvironmentVariable("PROGRAM_VERBOSE") == "1") Console.WriteLine("[device] sound " + c.name);
		}
	}
}
