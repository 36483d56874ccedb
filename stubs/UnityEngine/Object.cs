// Stand-in for the Unity engine's UnityEngine.Object (the engine can't be had here): a named
// object that Destroy marks as gone at the end of the frame (EngineHost), after which it compares
// equal to null, as in Unity.
namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static Object Instantiate (Object original)
		{
			return original.Copy ();
		}

		internal virtual Object Copy ()
		{
			return (Object)MemberwiseClone ();
		}

		public static void Destroy (Object obj)
		{
			if (obj)
				EngineHost.pending.Add (obj);
		}

		/// <summary>Host side: ends the object at once, as a scene load or a reset does.</summary>
		internal static void DestroyNow (Object obj)
		{
			if (obj)
				obj.OnDestroyed ();
		}

		internal virtual void OnDestroyed ()
		{
			destroyed = true;
		}

		public static Object FindObjectOfType (System.Type type)
		{
			foreach (GameObject go in EngineHost.Scene ()) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (type.IsInstanceOfType (c))
							return c;
					}
				}
			}
			return null;
		}

		public static T[] FindObjectsOfType<T> () where T : Component
		{
			System.Collections.Generic.List<T> found = new System.Collections.Generic.List<T> ();
			foreach (GameObject go in EngineHost.Scene ()) {
				if (go.activeInHierarchy)
					found.AddRange (go.components.FindAll (c => c is T).ConvertAll (c => (T)c));
			}
			return found.ToArray ();
		}

		public static bool operator == (Object a, Object b)
		{
			bool aGone = (object)a == null || a.destroyed;
			bool bGone = (object)b == null || b.destroyed;
			if (aGone || bGone)
				return aGone && bGone;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object obj)
		{
			return obj != null;
		}

		public override bool Equals (object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
	}
}
