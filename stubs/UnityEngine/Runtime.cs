// Stand-in for Unity's runtime services: Time, Application (scenes, log callback), PlayerPrefs saved to a file,
// Resources read from the game's Resources folder, Debug, SystemInfo, Handheld, WaitForSeconds, AsyncOperation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1f;
		/// <summary>
		/// Both properties return game time in this stub; Unity's realtimeSinceStartup counts real
		/// time regardless of timeScale, and its timeSinceLevelLoad restarts from zero at each
		/// level load.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
		public static float timeSinceLevelLoad { get { return time; } }
		public static float fixedDeltaTime { get { return Engine.FrameTime; } }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback logCallback;

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }
		public static string version = "1.0";
		public static string loadedLevelName { get; internal set; }
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		/// <summary>Where PlayerPrefs and the game's files are kept: the setting PROGRAM_DATA_PATH, else the user's data folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PROGRAM_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static string dataPath { get { return AppContext.BaseDirectory; } }

		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
		public static event LogCallback logMessageReceived { add { logCallback += value; } remove { logCallback -= value; } }

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void LoadLevel(int index) { LoadLevel(index.ToString()); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			Engine.LoadScene(name, true);
			// The operation is returned already done, with progress 1, whereas Unity reports
			// progress over later frames.
			return new AsyncOperation { isDone = true, progress = 1f };
		}
		public static void LoadLevelAdditive(string name) { Engine.LoadScene(name, true); }

		public static void OpenURL(string url) { Console.WriteLine("[device] open URL: " + url); }
		/// <summary>
		/// Quit only prints a line in this stub; in Unity it stops the player.
		/// </summary>
		public static void Quit() { Console.WriteLine("[device] application quits"); }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> sData;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, JsonElement> Data
		{
			get
			{
				if (sData == null)
					sData = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
						: new Dictionary<string, JsonElement>();
				return sData;
			}
		}

		/// <summary>Forgets what was read, so the next call reads the file again (a restart of the game).</summary>
		public static void Reload() { sData = null; }

		/// <summary>
		/// Every Set writes the whole file at once in this stub, whereas Unity keeps changes in
		/// memory until Save is called or the application quits.
		/// </summary>
		static void Set(string key, object value) { Data[key] = JsonSerializer.SerializeToElement(value); Save(); }
		public static void Save() { if (sData != null) File.WriteAllText(FilePath, JsonSerializer.Serialize(sData)); }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
		public static void DeleteAll() { Data.Clear(); Save(); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			JsonElement e;
			return Data.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? (int)e.GetDouble() : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			JsonElement e;
			return Data.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? (float)e.GetDouble() : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			JsonElement e;
			return Data.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public byte[] bytes { get; private set; }
		public TextAsset(string text, byte[] bytes) { this.text = text; this.bytes = bytes; }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		/// <summary>The game's Resources folder beside the program; a file of that name with any extension.</summary>
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Concat(Directory.GetFiles(dir, Path.GetFileName(path))).FirstOrDefault();
			if (file == null) return null;
			byte[] bytes = File.ReadAllBytes(file);
			// Every file found comes back as a TextAsset in this stub, whatever its kind; Unity
			// returns an asset of the matching type, such as a texture.
			return new TextAsset(File.ReadAllText(file), bytes) { name = Path.GetFileNameWithoutExtension(file) };
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
	}

	public static class Debug
	{
		/// <summary>As Unity's development build: here, whether the program that runs (the host) is a Debug build.</summary>
		public static bool isDebugBuild
		{
			get
			{
				Assembly entry = Assembly.GetEntryAssembly();
				System.Diagnostics.DebuggableAttribute debuggable = entry == null ? null : entry.GetCustomAttribute<System.Diagnostics.DebuggableAttribute>();
				return debuggable != null && debuggable.IsJITOptimizerDisabled;
			}
		}
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogError(object message) { Write(message, LogType.Error); }
		public static void LogException(Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
			if (Environment.GetEnvironmentVariable("PROGRAM_VERBOSE") == "1") Console.WriteLine(e.StackTrace);
			Raise(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);
		}
		static void Write(object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			// Plain Log messages reach the console only when PROGRAM_VERBOSE is "1", whereas Unity
			// writes every log message.
			if (type != LogType.Log || Environment.GetEnvironmentVariable("PROGRAM_VERBOSE") == "1") Console.WriteLine(type + ": " + text);
			Raise(text, Environment.StackTrace, type);
		}
		static bool sRaising;
		static void Raise(string condition, string stack, LogType type)
		{
			if (Application.logCallback == null || sRaising) return;
			sRaising = true;
			try { Application.logCallback(condition, stack, type); }
			catch (Exception e) { Console.WriteLine("log callback failed: " + e.Message); }
			finally { sRaising = false; }
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// string.GetHashCode is randomized per process in .NET, so this identifier changes from
		/// one run to the next, whereas Unity's stays the same for a device.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return Environment.MachineName.GetHashCode().ToString("x8"); } }
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("[device] vibrates"); }
	}
}
