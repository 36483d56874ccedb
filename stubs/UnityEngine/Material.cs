// Stand-in for the Unity engine's Material: a colour and a main texture.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;
	}
}
