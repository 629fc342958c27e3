// Stand-in for the game engine (not on these machines): level loading, saved preferences, the log,
// the clock and the editor's gizmos.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public static class Application {
		public static void LoadLevel(int index) { Engine.Load(index); }
		public static void OpenURL(string url) { Console.Error.WriteLine("(open " + url + ")"); }
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 seconds in this stub, where Unity's varies with each frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Gizmos {
		public static void DrawIcon(Vector3 center, string name) { }
	}

	// Ints and floats, kept in a text file (one "key<TAB>type<TAB>value" a line) that is written on
	// each change.
	public static class PlayerPrefs {
		public static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs {
			get {
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path)) {
						string[] p = line.Split('\t');
						prefs[p[0]] = p[1] == "int" ? int.Parse(p[2]) : (object)float.Parse(p[2], CultureInfo.InvariantCulture);
					}
				return prefs;
			}
		}
		static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> p in Prefs)
				lines.Add(p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(path, lines);
		}
		/// <summary>
		/// Each change is written to the file at once in this stub, whereas Unity keeps changes in
		/// memory until PlayerPrefs.Save or quit.
		/// </summary>
		static void Set(string key, object value) { Prefs[key] = value; Save(); }
		static T Get<T>(string key, T defaultValue) { return Prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { Prefs.Remove(key); Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}
}
