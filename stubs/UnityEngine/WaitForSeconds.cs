// Stand-in for the Unity engine's WaitForSeconds: a coroutine that yields it resumes after that
// many seconds of scaled game time.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
