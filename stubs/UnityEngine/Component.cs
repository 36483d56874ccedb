// Stand-in for the Unity engine's Component: a part of a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			gameObject.SendMessage (methodName, value);
		}

		/// <summary>
		/// Unlike Unity, destroying a lone MonoBehaviour here calls no OnDestroy on it.
		/// </summary>
		internal override void OnDestroyed ()
		{
			destroyed = true;
			gameObject.components.Remove (this);
		}
	}
}
