// Stand-in for the Unity engine's Application: LoadLevel ends every object of the scene, then
// builds the named scene where the host gave one (EngineHost.SetScene).
namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel (string name)
		{
			Debug.Log ("LoadLevel " + name);
			foreach (GameObject go in EngineHost.Scene ())
				Object.DestroyNow (go);
			loadedLevelName = name;
			System.Action build;
			if (EngineHost.scenes.TryGetValue (name, out build))
				build ();
		}
	}
}
