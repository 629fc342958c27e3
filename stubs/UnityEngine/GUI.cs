// Stand-in for the game engine (not on these machines): the immediate-mode GUI draws nothing. Each
// call records one element of the frame, and a button the host clicked returns true once.
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		public delegate void WindowFunction(int id);
		public static GUISkin skin = new GUISkin();
		/// <summary>The elements the last frame drew, in order.</summary>
		public static readonly List<string> elements = new List<string>();
		static string clicked;

		/// <summary>The host's side: presses the button showing this texture name or text in the next frame.</summary>
		public static void Click(string content) { clicked = content; }

		internal static bool Record(string kind, string content) {
			elements.Add(kind + " " + content);
			// A button returns true only in the frame after the host's Click names its text or
			// texture name, and only for the first match, unlike Unity, where a user's click makes
			// it true.
			if (kind != "Button" || content != clicked) return false;
			clicked = null;
			return true;
		}
		internal static string Name(Texture t) { return t ? t.name : "(none)"; }

		public static void Label(Rect position, string text) { Record("Label", text); }
		public static bool Button(Rect position, string text) { return Record("Button", text); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", Name(image)); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			func(id);
			return clientRect;
		}
	}

	public class GUILayoutOption { }

	public static class GUILayout {
		public static void Label(Texture image, params GUILayoutOption[] options) { GUI.Record("Label", GUI.Name(image)); }
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Record("Label", text); }
		public static bool Button(Texture image, params GUILayoutOption[] options) { return GUI.Record("Button", GUI.Name(image)); }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Record("Button", text); }
		/// <summary>
		/// Returns the position unchanged, so scrolling never moves in this stub, unlike Unity,
		/// which returns the position the user scrolled to.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) {
			GUI.Record("ScrollView", scrollPosition.ToString());
			return scrollPosition;
		}
		public static void EndScrollView() { }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }
	}

	public enum TextAnchor { UpperCenter, MiddleCenter, LowerLeft, LowerRight }

	public class RectOffset {
		public int left, right, top, bottom;
		public RectOffset() { }
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
		public override string ToString() { return "RectOffset (l:" + left + " r:" + right + " t:" + top + " b:" + bottom + ")"; }
	}

	public class GUIStyle {
		public RectOffset padding = new RectOffset(), margin = new RectOffset();
		public TextAnchor alignment;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle(), button = new GUIStyle();
	}
}
