// Stand-in for Unity's immediate-mode GUI: Label and Button record what is drawn this frame (rect,
// text, background texture's resource path); a Button returns true in the frame the mouse is released
// inside it after being pressed inside it. Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public struct Drawing
		{
			public string kind;
			public Rect rect;
			public string text;
			public string texture;
			public override string ToString() => $"{kind} {rect} {(texture ?? "-")}{(string.IsNullOrEmpty(text) ? "" : " \"" + text + "\"")}";
		}

		public static readonly List<Drawing> Drawn = new List<Drawing>();
		public static int depth;
		internal static UI.Selectable selected;

		static void Record(string kind, Rect rect, string text, GUIStyle style) =>
			Drawn.Add(new Drawing { kind = kind, rect = rect, text = text, texture = Name(style?.normal.background) });

		/// A texture made at run time (a photo) has no resource path: its size stands for it. A destroyed
		/// texture draws nothing, as in the engine.
		static string Name(Texture2D t) => t ? t.path ?? $"texture {t.width}x{t.height}" : null;

		public static void Label(Rect position, string text) => Label(position, text, null);
		public static void Label(Rect position, string text, GUIStyle style) => Record("label", position, text, style);

		public static bool Button(Rect position, string text) => Button(position, text, null);

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button", position, text, style);
			return Input.GetMouseButtonUp(0) && position.Contains(Input.guiPressPosition) && position.Contains(Input.guiMousePosition);
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public TextAnchor alignment;
	}
}
