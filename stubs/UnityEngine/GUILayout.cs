// Stand-in for Unity's immediate-mode GUI (GUILayout), part of the engine stand-in: what OnGUI draws in
// a frame is kept as lines for the host to print, and a button is pressed in the frame after the host
// clicked its text.
namespace UnityEngine
{
	public static class GUILayout
	{
		public static void Label(string text)
		{
			Player.gui.Add(text);
		}

		public static bool Button(string text)
		{
			Player.gui.Add("[" + text + "]");
			return text == Player.clicked;
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}
	}
}
