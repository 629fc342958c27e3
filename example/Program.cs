// The host's part: loads a scene, then runs frames and feeds the game input from commands read
// on standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Example {
	public static class Program {
		public static void Main(string[] args) {
			SceneBuilder.Register();
			// The first argument picks the starting scene, else the level select; a non-numeric
			// argument throws here, outside the catch in Do.
			Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : Scenes.SELECT_LEVEL);
			string line;
			while ((line = Console.ReadLine()) != null) Do(line);
		}

		public static void Do(string line) {
			// Runs of spaces give no empty words; a blank line, or one whose first word starts
			// with #, is skipped.
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			// A missing argument, an unparsable number or an unknown object name ends only this
			// command with a message, and reading goes on.
			try {
				switch (w[0]) {
					case "load": Application.LoadLevel(int.Parse(w[1])); break;
					case "run": Engine.Run(int.Parse(w[1])); break;
					case "tilt": Input.acceleration = new Vector3(0, Number(w[1]), 0); break;
					case "touch":
						// Words after touch pair up as x y; an odd last word is dropped by the
						// integer division, so touch 1 2 3 holds one point (1, 2).
						Vector2[] points = new Vector2[(w.Length - 1) / 2];
						for (int i = 0; i < points.Length; i++) points[i] = new Vector2(Number(w[1 + 2 * i]), Number(w[2 + 2 * i]));
						Input.Hold(points);
						break;
					case "release": Input.Release(); break;
					case "drag": Input.Drag(Number(w[1])); break;
					// The rest of the line is the button's content, spaces included; after
					// trimming, Substring(5) skips the word click.
					case "click": GUI.Click(line.Trim().Substring(5).Trim()); break;
					case "hit": Engine.Hit(Get(w[1]), Get(w[2])); break;
					case "part": Engine.Part(Get(w[1]), Get(w[2])); break;
					case "enter": Engine.Enter(Get(w[1]), Get(w[2])); break;
					case "leave": Engine.Leave(Get(w[1]), Get(w[2])); break;
					case "screen": foreach (string e in GUI.elements) Console.WriteLine(e); break;
					case "where":
						GameObject go = Get(w[1]);
						Console.WriteLine(go.name + " at " + go.transform.position + (go.rigidbody ? " moving " + go.rigidbody.velocity : ""));
						break;
					case "prefs": Console.Write(File.Exists(PlayerPrefs.path) ? File.ReadAllText(PlayerPrefs.path) : ""); break;
					default: Console.WriteLine("unknown command: " + w[0]); break;
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
			}
		}

		/// <summary>
		/// Invariant culture makes 0.5 parse alike under any locale.
		/// </summary>
		static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static GameObject Get(string name) {
			GameObject go = Engine.Find(name);
			if (!go) throw new ArgumentException("no object " + name);
			return go;
		}
	}
}
