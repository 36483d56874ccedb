// Stand-in for the Unity engine's Time: EngineHost advances it one frame at a time.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }

		public static float unscaledDeltaTime { get; internal set; }

		/// <summary>Scaled game time since the start, in seconds.</summary>
		public static double time { get; internal set; }

		public static int frameCount { get; internal set; }
	}
}
