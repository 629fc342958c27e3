// Stand-in for the game engine (not on these machines): textures, sound, animation and effects as
// plain data. Nothing is drawn or heard; a playing sound's time advances with the frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object { }

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Component {
		public float volume = 1, pitch = 1, time;
		public AudioClip clip;
		AudioClip playing;
		bool once;

		public bool isPlaying { get { return playing != null; } }
		public void Play() { PlayOneShot(clip); }
		public void PlayOneShot(AudioClip c) { playing = c; time = 0; }
		public void Stop() { playing = null; time = 0; }
		internal void Advance() {
			if (playing == null || (time += Time.deltaTime) < playing.length) return;
			Stop();
			if (once) Destroy(gameObject);
		}
		// Plays the clip on an object of its own, which is removed when the clip ends.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.once = true;
			source.PlayOneShot(clip);
		}
	}

	public enum WrapMode { Default, Loop }

	public class AnimationState {
		public string name;
		public float speed = 1;
		public WrapMode wrapMode;
		public bool enabled;
	}

	public class Animation : Component, IEnumerable {
		readonly List<AnimationState> states = new List<AnimationState>();

		/// <summary>The host's side: adds a named state.</summary>
		public void AddClip(string name) { states.Add(new AnimationState { name = name }); }
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		public void Play(string name) {
			foreach (AnimationState s in states) s.enabled = s.name == name;
		}
		public void Stop(string name) { this[name].enabled = false; }
		public void Blend(string name, float targetWeight) { this[name].enabled = true; }
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class MeshRenderer : Component {
		public Material[] materials = { new Material() };
	}
}
