// Stand-in for the Unity engine's Random, on System.Random; InitState gives a repeatable run.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random generator = new System.Random ();

		public static void InitState (int seed)
		{
			generator = new System.Random (seed);
		}

		/// <summary>An int from min to max, max excluded.</summary>
		public static int Range (int min, int max)
		{
			return max <= min ? min : generator.Next (min, max);
		}

		/// <summary>A float from min to max, both included.</summary>
		public static float Range (float min, float max)
		{
			return min + (float)generator.NextDouble () * (max - min);
		}
	}
}
