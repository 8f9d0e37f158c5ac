// Stand-in for UnityEngine.PlayerPrefs: kept in a JSON file (Engine.PlayerPrefsPath), written on every change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static partial class Engine
	{
		public static string PlayerPrefsPath
		{
			get { return PlayerPrefs.s_strPath; }
			set { PlayerPrefs.s_strPath = value; PlayerPrefs.s_dic = null; }
		}
	}

	public static class PlayerPrefs
	{
		internal static string s_strPath = Path.Combine(Path.GetTempPath(), "GameStandIn", "PlayerPrefs.json");
		// key -> [kind ("i", "f" or "s"), value]
		internal static Dictionary<string, string[]> s_dic;

		static Dictionary<string, string[]> Prefs
		{
			get
			{
				if (s_dic == null)
					s_dic = File.Exists(s_strPath) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(s_strPath)) : new Dictionary<string, string[]>();
				return s_dic;
			}
		}
		static string Get(string key, string kind)
		{
			string[] v;
			return Prefs.TryGetValue(key, out v) && v[0] == kind ? v[1] : null;
		}
		static void Set(string key, string kind, string value)
		{
			Prefs[key] = new string[] { kind, value };
			// Each Set writes the whole file at once; Unity keeps changes in memory until Save is
			// called or the application quits.
			Save();
		}

		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "i"); return v == null ? defaultValue : int.Parse(v); }
		public static void SetInt(string key, int value) { Set(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key, float defaultValue = 0f) { string v = Get(key, "f"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, "s") ?? defaultValue; }
		public static void SetString(string key, string value) { Set(key, "s", value); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(s_strPath)));
			File.WriteAllText(s_strPath, JsonSerializer.Serialize(Prefs));
		}
	}
}
