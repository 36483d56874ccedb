// Stand-in for the Unity engine's Coroutine: the handle StartCoroutine gives back.
namespace UnityEngine
{
	public class Coroutine
	{
	}
}
