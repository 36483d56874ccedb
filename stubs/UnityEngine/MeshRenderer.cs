// Stand-in for the Unity engine's MeshRenderer; nothing is drawn here.
namespace UnityEngine
{
	public class MeshRenderer : Component
	{
	}
}
