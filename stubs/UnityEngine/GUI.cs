// Stand-in for the Unity engine's immediate-mode GUI: nothing is drawn; each call of a frame's
// OnGUI is recorded for the host to print, and a button is pressed when the host's click of
// this frame (or the held mouse, for RepeatButton) falls in its rect. Not Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle { public string name = ""; public GUIStyle() { } public GUIStyle(string name) { this.name = name; } }

	public static class GUI
	{
		/// <summary>What the last frame's OnGUI drew, one line a call.</summary>
		public static List<string> Drawn = new List<string>();
		static List<string> drawing = new List<string>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;

		internal static void Reset() { Drawn.Clear(); drawing.Clear(); groups.Clear(); offset = Vector2.zero; }
		internal static void BeginFrame() { drawing = new List<string>(); groups.Clear(); offset = Vector2.zero; }
		internal static void EndFrame() { Drawn = drawing; }

		static Rect Place(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }
		static void Record(string kind, Rect r, string label, GUIStyle style)
		{
			Rect p = Place(r);
			drawing.Add(kind + " (" + p.x + ", " + p.y + ", " + p.width + ", " + p.height + ")" + (string.IsNullOrEmpty(label) ? "" : " \"" + label + "\"")
				+ (style == null || style.name == "" ? "" : " [" + style.name + "]"));
		}
		static bool Under(Rect r, bool needClick)
		{
			if (!Input.mouseClicked && (needClick || !Input.mouseHeld)) return false;
			return Place(r).Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static bool Button(Rect r, string text) { return Button(r, text, null); }
		public static bool Button(Rect r, string text, GUIStyle style) { Record("Button", r, text, style); return Under(r, true); }
		public static bool Button(Rect r, Texture image, GUIStyle style) { Record("Button", r, image == null ? "" : image.name, style); return Under(r, true); }
		public static bool RepeatButton(Rect r, string text) { return RepeatButton(r, text, null); }
		public static bool RepeatButton(Rect r, string text, GUIStyle style) { Record("RepeatButton", r, text, style); return Under(r, false); }
		public static void Box(Rect r, string text) { Box(r, text, null); }
		public static void Box(Rect r, string text, GUIStyle style) { Record("Box", r, text, style); }
		public static void DrawTexture(Rect r, Texture image) { Record("Texture", r, image == null ? "" : image.name, null); }
		public static void BeginGroup(Rect r) { Record("Group", r, null, null); groups.Push(offset); offset = new Vector2(offset.x + r.x, offset.y + r.y); }
		public static void EndGroup() { offset = groups.Count > 0 ? groups.Pop() : Vector2.zero; }
	}
}
