// Stand-in for the Unity engine's Texture2D: a grid of pixels, blank when made; coordinates past
// an edge are clamped to it.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		private readonly Color[,] pixels;

		public Texture2D (int width, int height)
		{
			pixels = new Color[width, height];
		}

		public Color GetPixel (int x, int y)
		{
			return pixels [System.Math.Clamp (x, 0, pixels.GetLength (0) - 1), System.Math.Clamp (y, 0, pixels.GetLength (1) - 1)];
		}

		public void SetPixel (int x, int y, Color color)
		{
			pixels [x, y] = color;
		}
	}
}
