// Stand-in for the Unity engine's CharacterController: only its velocity, which the host sets.
namespace UnityEngine
{
	public class CharacterController : Component
	{
		public Vector3 velocity { get; set; }
	}
}
