using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the example program joins it: its scene loader and its commands.
static class Play {
	public static StringWriter Log;

	static Play() {
		SceneBuilder.Register();
	}

	// Starts from empty prefs, the default gravity and no fingers down, then runs the commands.
	public static void Fresh(params string[] commands) {
		PlayerPrefs.DeleteAll();
		Physics.gravity = new Vector3(0, -9.81f, 0);
		Input.Hold();
		Input.acceleration = Vector3.zero;
		Console.SetError(Log = new StringWriter());
		Do(commands);
	}

	public static void Do(params string[] commands) {
		foreach (string c in commands) Program.Do(c);
	}

	public static void Drew(string element) {
		Assert.Contains(element, GUI.elements);
	}

	public static GameObject Obj(string name) {
		return Engine.Find(name);
	}

	public static T Get<T>(string name) where T : Component {
		return Engine.Find(name).GetComponent<T>();
	}

	// A level loaded, its first frame run, and the player standing on the launch pad.
	public static RocketPlayer Start(int scene) {
		Fresh("load " + scene, "run 1", "hit Player LaunchPad", "run 1");
		return Get<RocketPlayer>("Player");
	}
}
