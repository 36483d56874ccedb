// Stand-in for the Unity engine's AnimationBlendMode.
namespace UnityEngine
{
	public enum AnimationBlendMode
	{
		Blend,
		Additive
	}
}
