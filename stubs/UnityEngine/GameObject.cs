// Stand-in for the Unity engine's GameObject: holds components and a Transform, an active flag
// and a tag. Made with new, it joins the running scene; a prefab from Resources.Load does not.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal Func<GameObject> builder;
		internal bool isPrefab;
		private bool active = true;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		public GameObject gameObject {
			get { return this; }
		}

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name) : this (name, false)
		{
		}

		internal GameObject (string name, bool prefab)
		{
			this.name = name;
			isPrefab = prefab;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			if (!prefab)
				EngineHost.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
			if (activeInHierarchy)
				Awaken ();
		}

		internal void Awaken ()
		{
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour b && !b.awoken && !destroyed) {
					b.awoken = true;
					EngineHost.Call (b, "Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray ()) {
				if (child.gameObject.activeSelf)
					child.gameObject.Awaken ();
			}
		}

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)AddComponent (typeof(T));
		}

		/// <summary>Host side: adds a component of a type known only when the host runs.</summary>
		internal Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour b && activeInHierarchy) {
				b.awoken = true;
				EngineHost.Call (b, "Awake");
			}
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) {
				if (c is T found)
					return found;
			}
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			T[] all = GetComponentsInChildren<T> ();
			return all.Length > 0 ? all [0] : null;
		}

		/// <summary>This object's and its active descendants' components, depth first.</summary>
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			Collect (found);
			return found.ToArray ();
		}

		private void Collect<T> (List<T> found) where T : Component
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components) {
				if (c is T t)
					found.Add (t);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Collect (found);
		}

		/// <summary>
		/// Calls the method on every component that has it, whatever its access; a coroutine
		/// method is started as one. With no receiver the message is only logged, as in Unity.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				MethodInfo method = EngineHost.Find (c.GetType (), methodName);
				if (method == null)
					continue;
				received = true;
				object[] args = method.GetParameters ().Length == 1 ? new object[] { value } : null;
				object result = EngineHost.Invoke (method, c, args);
				if (result is System.Collections.IEnumerator routine && c is MonoBehaviour b)
					b.StartCoroutine (routine);
			}
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		/// <summary>The first active object with the tag, or null when there is none.</summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in EngineHost.Scene ()) {
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			}
			return null;
		}

		internal override Object Copy ()
		{
			if (builder != null)
				return builder ();
			GameObject copy = new GameObject (name.Substring (name.LastIndexOf ('/') + 1) + "(Clone)");
			copy.tag = tag;
			return copy;
		}

		internal override void OnDestroyed ()
		{
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.OnDestroyed ();
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour b && b.awoken)
					EngineHost.Call (b, "OnDestroy");
				c.destroyed = true;
			}
			destroyed = true;
			transform.parent = null;
			EngineHost.objects.Remove (this);
		}
	}
}
