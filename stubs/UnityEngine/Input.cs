// Stand-in for the game engine (not on these machines): touches and tilt, set by the host.
using System;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum iPhoneTouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public struct iPhoneTouch {
		public Vector2 deltaPosition;
		public float deltaTime;
		public iPhoneTouchPhase phase;
	}

	public static class Input {
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		static Vector2[] fingers = new Vector2[0];
		static bool fresh, lift;
		static float moved;
		static Vector2 lastMove;

		// The host's side: fingers held down, moved this frame, lifted.
		public static void Hold(params Vector2[] points) { fingers = points; fresh = true; lift = false; lastMove = new Vector2(); }
		public static void Drag(float dy) { moved += dy; }
		public static void Release() { lift = true; }

		internal static void NextFrame() {
			TouchPhase phase = lift ? TouchPhase.Ended : fresh ? TouchPhase.Began : moved != 0 ? TouchPhase.Moved : TouchPhase.Stationary;
			if (phase == TouchPhase.Moved) {
				lastMove = new Vector2(0, moved);
				for (int i = 0; i < fingers.Length; i++) fingers[i].y += moved;
			}
			touches = new Touch[fingers.Length];
			for (int i = 0; i < fingers.Length; i++)
				touches[i] = new Touch { position = fingers[i], phase = phase, deltaTime = Time.deltaTime,
					deltaPosition = phase == TouchPhase.Moved || phase == TouchPhase.Ended ? lastMove : new Vector2() };
			if (lift) fingers = new Vector2[0];
			fresh = lift = false;
			moved = 0;
		}
	}

	public static class iPhoneInput {
		public static int touchCount { get { return Input.touchCount; } }
		public static iPhoneTouch[] touches {
			get {
				return Array.ConvertAll(Input.touches, t => new iPhoneTouch { deltaPosition = t.deltaPosition,
					deltaTime = t.deltaTime, phase = (iPhoneTouchPhase)t.phase });
			}
		}
	}

	public enum iPhoneGeneration { Unknown, iPhone3G, iPhone3GS, iPodTouch1Gen, iPodTouch2Gen, iPodTouch3Gen, iPhone4 }

	public static class iPhoneSettings {
		/// <summary>
		/// Always reports iPhone4 in this stub, where the engine reports the device in use.
		/// </summary>
		public static iPhoneGeneration generation { get { return iPhoneGeneration.iPhone4; } }
	}

	public static class iPhoneUtils {
		/// <summary>
		/// Only writes "(vibrate)" to the error stream here; the engine vibrates the device.
		/// </summary>
		public static void Vibrate() { Console.Error.WriteLine("(vibrate)"); }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 960 by 640 in this stub, where the engine gives the real screen size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}
}
