// Stands in for Unity's immediate-mode GUI: each control drawn is recorded for the host to
// print, and a button returns true when the frame's tap lies in it.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		internal static Vector3? tap;
		static float left, top;
		static readonly List<System.Action> windows = new List<System.Action>();

		static Rect Place(Rect r) { return new Rect(r.x + left, r.y + top, r.width, r.height); }

		static void Record(string kind, Rect r, string text, Object texture)
		{
			Engine.Drawn.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.#}, {2:0.#}, {3:0.#}, {4:0.#}) \"{5}\" {6}",
				kind, r.x, r.y, r.width, r.height, text.Replace("\n", "\\n"), texture == null ? "" : texture.name));
		}

		/// <summary>True when the frame's tap lies in the button and no earlier control took it.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Place(position);
			Record("Button", r, text, style.normal.background);
			if (tap == null) return false;
			Vector3 p = tap.Value;
			if (p.x < r.x || p.x >= r.x + r.width || p.y < r.y || p.y >= r.y + r.height) return false;
			tap = null;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("Label", Place(position), text, style.normal.background);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("Texture", Place(position), "", image);
		}

		/// <summary>The window is drawn, and func called with its controls placed relative to it, after
		/// the OnGUI that asked for it, so on top of that OnGUI's controls.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			windows.Add(() =>
			{
				Record("Window", clientRect, text, style.normal.background);
				left = clientRect.x;
				top = clientRect.y;
				func(id);
				left = top = 0;
			});
			return clientRect;
		}

		internal static void EndWindows()
		{
			foreach (System.Action window in windows.ToArray()) window();
			windows.Clear();
		}
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
	}
}
