// Stand-in for the Unity engine: the screen and the immediate-mode GUI. Nothing is drawn: each frame
// records the textures, labels and buttons it was given, and a button takes the frame's tap.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// One thing drawn: a texture (by name), a label (by text) or a button, with its screen rect
	public class Drawn
	{
		public string kind, text;
		public Rect rect;
		public override string ToString () => kind + " " + text + " " + rect;
	}

	public enum FontStyle { Normal, Bold }

	public enum EventType { Layout, Repaint }

	// The event OnGUI runs for: the stand-in calls OnGUI once a frame, as its repaint
	public class Event
	{
		public static Event current = new Event ();
		public EventType type = EventType.Repaint;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState ();
		public GUIStyle () { }
		public GUIStyle (GUIStyle other) { fontSize = other.fontSize; fontStyle = other.fontStyle; normal.textColor = other.normal.textColor; }
	}

	public class GUISkin
	{
		public GUIStyle GetStyle (string styleName) => new GUIStyle ();
	}

	public static class GUIUtility
	{
		// Nothing is drawn, so there is no matrix to turn
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { }
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;
		public static GUISkin skin = new GUISkin ();
		internal static Stack<Rect> groups = new Stack<Rect> ();

		public static void BeginGroup (Rect position) => groups.Push (Place (position));
		public static void EndGroup () => groups.Pop ();
		public static void DrawTexture (Rect position, Texture2D image) => Record ("texture", image == null ? "none" : image.name, position);
		public static void Label (Rect position, string text, GUIStyle style) => Record ("label", text, position);

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Rect r = Record ("button", text, position);
			if (Host.tap is not Vector2 p || Host.tapTaken || p.x < r.x || p.y < r.y || p.x >= r.x + r.width || p.y >= r.y + r.height)
				return false;
			return Host.tapTaken = true;
		}

		static Rect Place (Rect r) => groups.Count == 0 ? r : new Rect (r.x + groups.Peek ().x, r.y + groups.Peek ().y, r.width, r.height);

		static Rect Record (string kind, string text, Rect position)
		{
			Rect r = Place (position);
			Host.drawn.Add (new Drawn { kind = kind, text = text, rect = r });
			return r;
		}
	}
}
