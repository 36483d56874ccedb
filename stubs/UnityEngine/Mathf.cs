// Stand-in for the Unity engine's Mathf.
namespace UnityEngine
{
	public static class Mathf
	{
		/// <summary>Interpolates from a to b by t, with t clamped to 0..1.</summary>
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * System.Math.Clamp (t, 0f, 1f);
		}

		/// <summary>Like Lerp, but goes the short way round when the angles wrap at 360 degrees.</summary>
		public static float LerpAngle (float a, float b, float t)
		{
			float delta = ((b - a) % 360f + 540f) % 360f - 180f;
			return a + delta * System.Math.Clamp (t, 0f, 1f);
		}

		public static float Min (float a, float b)
		{
			return a < b ? a : b;
		}

		public static int Max (int a, int b)
		{
			return a > b ? a : b;
		}
	}
}
