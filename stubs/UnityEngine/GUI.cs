// Stand-in for the engine's immediate-mode GUI: each OnGUI pass records the buttons and labels
// it draws, and a button returns true once for a click the host asked for by its text.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		internal static List<string> buttons = new List<string>();
		internal static List<string> labels = new List<string>();
		internal static string click;

		internal static void Begin()
		{
			buttons = new List<string>();
			labels = new List<string>();
		}

		public static bool Button(Rect position, string text)
		{
			buttons.Add(text);
			if (click != text)
				return false;
			click = null;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
	}
}
