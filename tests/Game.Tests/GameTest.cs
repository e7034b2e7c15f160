using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a fresh prefs folder, and Start(scene) begins a new run of the program as a
/// new process would (the game's statics back to their initial values, the host reset).
/// </summary>
public abstract class GameTest
{
	protected readonly string prefsDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_PREFS_DIR", prefsDir);
	}

	/// <summary>A new start of the program on the same prefs folder.</summary>
	protected static void Start(string scene)
	{
		Host.Reset();
		foreach (Type t in typeof(GameR).Assembly.GetTypes())
		{
			if (t.Namespace != null || t.ContainsGenericParameters || t.Name.Contains("<")) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			// Reflection's Invoke skips a type initializer that has already run: call its code directly.
			if (t.TypeInitializer != null) unsafe { ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
		}
		Scenes.Start(scene);
	}

	protected static void Click(string button) { Scenes.Click(button); }
	protected static void Wait(float seconds) { Host.Wait(seconds); }
	protected static string Text(string label) { return Scenes.Text(label); }
	protected static bool Shown(string path) { return Scenes.Shown(path); }
}
