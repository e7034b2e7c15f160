// Stand-in for the Unity 4 engine (UnityEngine): Input, Screen, Debug and PlayerPrefs (a file "unity.prefs" in the prefs folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27 }

	// Keys come from Host.PressKey; the mouse position is whatever the host sets.
	public static class Input
	{
		internal static HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		internal static void Next() { down = pending; pending = new HashSet<KeyCode>(); }
	}

	public static class Screen
	{
		public static int width { get { return Host.ScreenWidth; } }
		public static int height { get { return Host.ScreenHeight; } }
	}

	// Log lines go to standard error.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	// One store file in GAME_PREFS_DIR (default "prefs"), one entry a line: key<TAB>type<TAB>value
	// (type i, f, b or s); written on every Set, loaded at the first use after the folder changed or Reload().
	internal class PrefsFile
	{
		readonly string name;
		Dictionary<string, object> prefs;
		string dir;

		public PrefsFile(string name) { this.name = name; }

		Dictionary<string, object> Prefs
		{
			get
			{
				string d = Environment.GetEnvironmentVariable("GAME_PREFS_DIR") ?? "prefs";
				if (prefs != null && d == dir) return prefs;
				dir = d;
				prefs = new Dictionary<string, object>();
				string file = Path.Combine(dir, name);
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split('\t', 3);
						prefs[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture)
							: p[1] == "b" ? bool.Parse(p[2]) : (object)p[2];
					}
				return prefs;
			}
		}

		public void Reload() { prefs = null; }
		public T Get<T>(string key, T defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
		public void Set(string key, object value) { Prefs[key] = value; Save(); }

		public void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> e in Prefs)
				sb.Append(e.Key).Append('\t').Append(e.Value is int ? 'i' : e.Value is float ? 'f' : e.Value is bool ? 'b' : 's').Append('\t')
					.Append(Convert.ToString(e.Value, CultureInfo.InvariantCulture)).Append('\n');
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, name), sb.ToString());
		}
	}

	// Unity's PlayerPrefs: the file "unity.prefs".
	public static class PlayerPrefs
	{
		internal static readonly PrefsFile store = new PrefsFile("unity.prefs");

		public static int GetInt(string key, int defaultValue = 0) { return store.Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return store.Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return store.Get(key, defaultValue); }
		public static void SetInt(string key, int value) { store.Set(key, value); }
		public static void SetFloat(string key, float value) { store.Set(key, value); }
		public static void SetString(string key, string value) { store.Set(key, value); }
	}
}
