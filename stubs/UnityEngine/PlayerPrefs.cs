// Stand-in for the Unity engine, which is not on this machine: saved prefs, kept in a text file
// (PLAYERPREFS_FILE, else prefs.txt in the working folder) so that progress carries to the next start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "prefs.txt";

		// One line a key: its type (i, f or s), the key and the value, split by tabs.
		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					foreach (string[] line in File.Exists(FilePath) ? File.ReadLines(FilePath).Select(l => l.Split('\t', 3)) : new string[0][])
					{
						prefs[line[1]] = line[0] == "i" ? int.Parse(line[2], CultureInfo.InvariantCulture) : line[0] == "f" ? float.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
					}
				}
				return prefs;
			}
		}

		static void Save()
		{
			File.WriteAllLines(FilePath, Prefs.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		static T Get<T>(string key, T defaultValue)
		{
			return Prefs.TryGetValue(key, out object value) && value is T found ? found : defaultValue;
		}

		static void Set(string key, object value)
		{
			Prefs[key] = value;
			Save();
		}

		public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static bool HasKey(string key) => Prefs.ContainsKey(key);

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}
	}
}
