// Stand-in for PreviewLabs' PlayerPrefs replacement (outside code): its own store, "previewlabs.prefs" in the prefs folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string dir;

		// The folder is GAME_PREFS_DIR (default "prefs"); the store is loaded at the first read
		// after that folder changed or after Reload().
		static Dictionary<string, object> Prefs
		{
			get
			{
				string d = Environment.GetEnvironmentVariable("GAME_PREFS_DIR") ?? "prefs";
				if (prefs != null && d == dir) return prefs;
				dir = d;
				prefs = new Dictionary<string, object>();
				string file = Path.Combine(dir, "previewlabs.prefs");
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split('\t', 3);
						prefs[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "b" ? bool.Parse(p[2]) : (object)p[2];
					}
				return prefs;
			}
		}

		public static void Reload() { prefs = null; }

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		static void Set(string key, object value) { Prefs[key] = value; Flush(); }

		public static bool GetBool(string key, bool defaultValue = false) { return Get(key, defaultValue); }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetBool(string key, bool value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		// Writes the whole store, one entry a line: key<TAB>type<TAB>value (type i, b or s).
		public static void Flush()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> e in Prefs)
				sb.Append(e.Key).Append('\t').Append(e.Value is int ? 'i' : e.Value is bool ? 'b' : 's').Append('\t').Append(e.Value).Append('\n');
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "previewlabs.prefs"), sb.ToString());
		}
	}
}
