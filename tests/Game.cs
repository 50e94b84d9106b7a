using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test's game: a fresh save folder, started by the host's World as a user would.</summary>
public static class Game
{
	public static void NewPlayer()
	{
		// A new GUID folder on every call, so no test ever reads a save left by another.
		string dir = Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("PROGRAM_DATA_PATH", dir);
		Restart();
	}

	/// <summary>Starts the game again on the same save, as a new process would: the game's statics anew.</summary>
	public static void Restart()
	{
		foreach (Type t in typeof(cUI).Assembly.GetTypes())
		{
			// An open generic type has no static storage to set, and SetValue throws on it.
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null) RunStaticInitializer(t);
		}
		World.Start();
		// One frame is run so the game's start-up work is done before the test looks.
		World.Wait(Engine.FrameTime);
	}

	// The static initializers run again (a reflection Invoke of a type initializer does not run it twice).
	static void RunStaticInitializer(Type t)
	{
		// skipVisibility is true so the call can reach the private type initializer.
		DynamicMethod dm = new DynamicMethod("init", null, Type.EmptyTypes, t.Module, true);
		ILGenerator il = dm.GetILGenerator();
		il.Emit(OpCodes.Call, t.TypeInitializer);
		il.Emit(OpCodes.Ret);
		dm.Invoke(null, null);
	}

	/// <summary>A new player opens that screen.</summary>
	public static void Open(cUI.UI screen)
	{
		NewPlayer();
		cUI.SetUI(screen);
		World.Wait(0.2f);
	}

	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	public static string Label(string name)
	{
		GameObject go = GameObject.Find(name);
		return go == null ? null : go.GetComponent<UILabel>().text;
	}
}
