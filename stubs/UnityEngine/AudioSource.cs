// Stand-in for the Unity engine's AudioSource. There is no sound device here: playing does nothing.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public void Play ()
		{
		}

		public void PlayOneShot (AudioClip clip)
		{
		}
	}
}
