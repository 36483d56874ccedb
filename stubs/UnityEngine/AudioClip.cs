// Stand-in for the Unity engine's AudioClip: a sound asset, here only a name.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
