// Stand-in for the Unity engine's Input: keys and the mouse, set from the host through EngineHost.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly HashSet<KeyCode> releasedThisFrame = new HashSet<KeyCode> ();
		internal static readonly HashSet<string> held = new HashSet<string> ();

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>True during the frame in which the key was let go.</summary>
		public static bool GetKeyUp (KeyCode key)
		{
			return releasedThisFrame.Contains (key);
		}

		/// <summary>True while the key named ("a", "space") is held down.</summary>
		public static bool GetKey (string name)
		{
			return held.Contains (name);
		}
	}
}
