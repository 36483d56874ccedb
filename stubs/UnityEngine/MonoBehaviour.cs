// Stand-in for the Unity engine's MonoBehaviour: EngineHost calls Awake, Start, Update,
// LateUpdate, OnGUI and OnDestroy by name. Invoke, InvokeRepeating and coroutines run on game
// time, scaled by Time.timeScale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		private readonly List<Timer> timers = new List<Timer> ();
		private readonly List<Routine> routines = new List<Routine> ();

		private class Timer
		{
			public string method;
			public double due;
			public float rate;
		}

		private class Routine
		{
			public Stack<IEnumerator> stack = new Stack<IEnumerator> ();
			public double wakeAt;
			public int wakeFrame;
		}

		internal bool isActiveAndEnabled {
			get { return enabled && !destroyed && gameObject.activeInHierarchy; }
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void Invoke (string methodName, float time)
		{
			timers.Add (new Timer { method = methodName, due = Time.time + time });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			timers.Add (new Timer { method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke ()
		{
			timers.Clear ();
		}

		public void CancelInvoke (string methodName)
		{
			timers.RemoveAll (t => t.method == methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Routine r = new Routine ();
			r.stack.Push (routine);
			if (Advance (r))
				routines.Add (r);
			// This handle is tied to nothing: a routine that yields it waits one frame, where
			// Unity waits for that coroutine to end.
			return new Coroutine ();
		}

		public Coroutine StartCoroutine (string methodName, object value)
		{
			return StartCoroutine ((IEnumerator)EngineHost.Invoke (EngineHost.Find (GetType (), methodName), this, new[] { value }));
		}

		/// <summary>Runs the routine to its next yield; false once it has ended.</summary>
		private bool Advance (Routine r)
		{
			while (r.stack.Count > 0) {
				IEnumerator e = r.stack.Peek ();
				if (!e.MoveNext ()) {
					r.stack.Pop ();
					continue;
				}
				if (e.Current is IEnumerator inner) {
					r.stack.Push (inner);
					continue;
				}
				r.wakeFrame = Time.frameCount + 1;
				r.wakeAt = e.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
				return true;
			}
			return false;
		}

		/// <summary>Fires the invokes and resumes the coroutines that are due in this frame.</summary>
		internal void RunTimers ()
		{
			foreach (Timer t in timers.ToArray ()) {
				if (t.due > Time.time + 1e-6 || !timers.Contains (t))
					continue;
				if (t.rate > 0)
					t.due += t.rate;
				else
					timers.Remove (t);
				EngineHost.Call (this, t.method);
				if (destroyed)
					return;
			}
			foreach (Routine r in routines.ToArray ()) {
				if (r.wakeFrame <= Time.frameCount && r.wakeAt <= Time.time + 1e-6 && !Advance (r))
					routines.Remove (r);
				if (destroyed)
					return;
			}
		}
	}
}
