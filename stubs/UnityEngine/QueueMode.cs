// Stand-in for the Unity engine's QueueMode; PlayNow starts the clip at once.
namespace UnityEngine
{
	public enum QueueMode
	{
		PlayNow
	}
}
