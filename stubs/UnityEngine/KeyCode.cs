// Stand-in for the Unity engine's KeyCode, with the keys the game reads.
namespace UnityEngine
{
	public enum KeyCode
	{
		A,
		D,
		F,
		S
	}
}
