// Stand-in for NGUI's UITexture: a widget that shows a texture at a size in pixels.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public int width;
	public int height;
	public Texture mainTexture;
}
