// Stand-in for the Unity engine's AnimationState: one clip's speed, layer and blend mode.
namespace UnityEngine
{
	public class AnimationState
	{
		internal bool playing;
		internal double endTime;

		public float length;
		public float speed = 1f;
		public int layer;
		public AnimationBlendMode blendMode;
	}
}
