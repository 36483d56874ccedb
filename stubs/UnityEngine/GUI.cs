// Stand-in for the Unity engine's immediate-mode GUI: a Button returns true in the frame the host
// clicked the button with that text (EngineHost.ClickButton).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		internal static readonly HashSet<string> clicked = new HashSet<string> ();

		public static bool Button (Rect position, string text)
		{
			return clicked.Remove (text);
		}
	}
}
