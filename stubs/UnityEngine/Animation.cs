// Stand-in for the Unity engine's Animation: clips by name (the host adds them with AddClip). A
// clip started by Play or a cross-fade stops the others on its layer and plays for its length,
// divided by its speed, in game time; then IsPlaying is false.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		/// <summary>The clip's state, or null when there is no clip of that name.</summary>
		public AnimationState this [string name] {
			get {
				AnimationState state;
				return states.TryGetValue (name, out state) ? state : null;
			}
		}

		/// <summary>Host side: gives this Animation a clip of that length in seconds.</summary>
		public void AddClip (string name, float length)
		{
			states [name] = new AnimationState { length = length };
		}

		public bool Play (string animation)
		{
			AnimationState state = this [animation];
			if (state == null) {
				Debug.Log ("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in states.Values) {
				if (other.layer == state.layer)
					other.playing = false;
			}
			state.playing = true;
			state.endTime = state.speed == 0 ? double.MaxValue : Time.time + state.length / System.Math.Abs (state.speed);
			return true;
		}

		public void CrossFade (string animation, float fadeLength)
		{
			Play (animation);
		}

		public AnimationState CrossFadeQueued (string animation, float fadeLength, QueueMode queue)
		{
			Play (animation);
			return this [animation];
		}

		public bool IsPlaying (string name)
		{
			AnimationState state = this [name];
			return state != null && state.playing && Time.time < state.endTime;
		}

		public void Stop ()
		{
			foreach (AnimationState state in states.Values)
				state.playing = false;
		}
	}
}
