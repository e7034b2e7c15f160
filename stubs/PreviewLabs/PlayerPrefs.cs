// Stand-in for PreviewLabs' PlayerPrefs replacement (outside code): its own store, "previewlabs.prefs" in the prefs folder.
namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static readonly UnityEngine.PrefsFile store = new UnityEngine.PrefsFile("previewlabs.prefs");

		public static void Reload() { store.Reload(); }
		public static bool GetBool(string key, bool defaultValue = false) { return store.Get(key, defaultValue); }
		public static int GetInt(string key, int defaultValue = 0) { return store.Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return store.Get(key, defaultValue); }
		public static void SetBool(string key, bool value) { store.Set(key, value); }
		public static void SetInt(string key, int value) { store.Set(key, value); }
		public static void SetString(string key, string value) { store.Set(key, value); }
		public static void Flush() { store.Save(); }
	}
}
