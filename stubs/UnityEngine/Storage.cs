// Part of the stand-in for the Unity engine (not Unity's code): PlayerPrefs kept in a file under
// Application.persistentDataPath, and Resources.Load reading text assets from Engine.ResourcesPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, object> prefs;
		static string loadedFrom;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, FileName); }
		}

		// One line per key: type letter (i, s), escaped key, escaped value, tab-separated.
		static Dictionary<string, object> Prefs
		{
			get
			{
				string path = FilePath;
				if (prefs != null && loadedFrom == path)
					return prefs;
				prefs = new Dictionary<string, object>();
				loadedFrom = path;
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						string[] parts = line.Split('\t');
						if (parts.Length != 3)
							continue;
						string key = Uri.UnescapeDataString(parts[1]);
						string value = Uri.UnescapeDataString(parts[2]);
						if (parts[0] == "i")
							prefs[key] = int.Parse(value, CultureInfo.InvariantCulture);
						else
							prefs[key] = value;
					}
				return prefs;
			}
		}

		internal static void Drop()
		{
			prefs = null;
			loadedFrom = null;
		}

		static void Set(string key, object value)
		{
			Prefs[key] = value;
			// Every set rewrites the whole file at once, unlike Unity, which keeps changes in
			// memory until Save or quit.
			Save();
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static bool HasKey(string key)
		{
			return Prefs.ContainsKey(key);
		}

		public static void Save()
		{
			var text = new StringBuilder();
			foreach (var pair in Prefs)
			{
				string type = pair.Value is int ? "i" : "s";
				string value = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Uri.EscapeDataString(pair.Key)).Append('\t')
					.Append(Uri.EscapeDataString(value)).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, text.ToString());
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			if (Engine.ResourcesPath == null)
				return null;
			// Only .txt files are found, each returned as a TextAsset, unlike Unity, which loads
			// assets of any type.
			string file = Path.Combine(Engine.ResourcesPath, path + ".txt");
			if (!File.Exists(file))
				return null;
			return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}
	}
}
