// Stand-in for the Unity engine (not Unity): saved keys, kept in a JSON file whose path the host
// sets (Engine.Reset), so a second start sees what the first saved.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static string path;
		static Store store = new Store();

		internal static void Open(string file)
		{
			path = file;
			store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
		}

		static void Save()
		{
			if (path == null) return;
			string folder = Path.GetDirectoryName(Path.GetFullPath(path));
			Directory.CreateDirectory(folder);
			File.WriteAllText(path, JsonSerializer.Serialize(store));
		}

		// A key holds one value: setting it in one type forgets it in the others.
		static void Forget(string key)
		{
			store.ints.Remove(key);
			store.floats.Remove(key);
			store.strings.Remove(key);
		}

		public static int GetInt(string key) { return store.ints.TryGetValue(key, out int v) ? v : 0; }
		public static float GetFloat(string key) { return store.floats.TryGetValue(key, out float v) ? v : 0; }
		public static string GetString(string key) { return store.strings.TryGetValue(key, out string v) ? v : ""; }

		public static void SetInt(string key, int value) { Forget(key); store.ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Forget(key); store.floats[key] = value; Save(); }
		public static void SetString(string key, string value) { Forget(key); store.strings[key] = value; Save(); }

		public static void DeleteAll() { store = new Store(); Save(); }
	}
}
