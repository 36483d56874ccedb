// Stand-in for the Unity engine's Resources: the game's prefabs and art are not here, so a path
// loads a blank placeholder named after it: a blank Texture2D under Textures/, else an empty
// prefab. The host may give a path its objects (EngineHost.SetPrefab); Instantiate builds them.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static Object Load (string path)
		{
			Object found;
			if (!loaded.TryGetValue (path, out found)) {
				if (path.StartsWith ("Textures/"))
					found = new Texture2D (1, 1) { name = path };
				else
					found = new GameObject (path, true);
				loaded [path] = found;
			}
			return found;
		}
	}
}
