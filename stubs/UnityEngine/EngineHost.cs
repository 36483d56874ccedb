// Host side of the Unity engine stand-in: what the Unity player and editor would do. It keeps the
// scene, runs frames, feeds input, builds prefabs and scenes, and resets between tests. The game
// never calls it; example/ and tests/ do.
//   Create<T>(name)        a new scene object holding T, its unset fields filled by Wire, then woken
//   Wire(component)        fills each unset public GameObject, component, Material or AudioClip
//                          field with a new child object (under a holder of its own) or asset
//   Step(frames), Run(seconds), RunUntil(condition, maxSeconds)   run frames of frameTime each:
//                          Start (once), Update, due Invokes and coroutines, LateUpdate, OnGUI,
//                          then what Destroy was called on in or before the frame is destroyed
//   PressKey(key), HoldKey(name), ReleaseKey(name), MoveMouse(x, y), ClickButton(text)
//   SetPrefab(path, build) what Instantiate(Resources.Load(path)) builds
//   SetScene(name, build)  what Application.LoadLevel(name) builds
//   Reset()                ends every object and clears time, input, PlayerPrefs, prefabs and log
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> pending = new List<Object> ();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public static readonly List<string> log = new List<string> ();
		public static bool echo = true;
		public static float frameTime = 1f / 30f;

		internal static GameObject[] Scene ()
		{
			return objects.ToArray ();
		}

		public static void Reset ()
		{
			pending.Clear ();
			foreach (GameObject go in Scene ())
				Object.DestroyNow (go);
			Time.time = 0;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Input.releasedThisFrame.Clear ();
			Input.held.Clear ();
			Input.mousePosition = Vector3.zero;
			GUI.clicked.Clear ();
			PlayerPrefs.values.Clear ();
			Resources.loaded.Clear ();
			scenes.Clear ();
			Application.loadedLevelName = "";
			Random.InitState (0);
			log.Clear ();
		}

		public static T Create<T> (string name, params Type[] alongside) where T : Component, new()
		{
			GameObject go = new GameObject (name);
			go.SetActive (false);
			foreach (Type type in alongside)
				go.AddComponent (type);
			T component = go.AddComponent<T> ();
			Wire (component);
			go.SetActive (true);
			return component;
		}

		public static T Wire<T> (T component) where T : Component
		{
			foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				Type type = field.FieldType;
				if (field.GetValue (component) != null)
					continue;
				object value = null;
				if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom (type)) {
					GameObject holder = new GameObject (field.Name + " holder");
					holder.transform.parent = component.transform;
					GameObject child = new GameObject (field.Name);
					child.transform.parent = holder.transform;
					value = child;
					if (type != typeof(GameObject))
						value = type == typeof(Transform) ? child.transform : child.AddComponent (type);
					if (type == typeof(UILabel))
						child.AddComponent<UILocalize> ();
				} else if (type == typeof(Material)) {
					value = new Material { name = field.Name };
				} else if (type == typeof(AudioClip)) {
					value = new AudioClip { name = field.Name };
				}
				if (value != null)
					field.SetValue (component, value);
			}
			return component;
		}

		public static void Step (int frames = 1)
		{
			for (int i = 0; i < frames; i++)
				Frame ();
		}

		public static void Run (float seconds)
		{
			Step ((int)Math.Ceiling (seconds / frameTime - 1e-4));
		}

		/// <summary>Runs frames until the condition holds; false if maxSeconds of frames pass first.</summary>
		public static bool RunUntil (Func<bool> done, float maxSeconds)
		{
			for (float t = 0; t < maxSeconds; t += frameTime) {
				if (done ())
					return true;
				Frame ();
			}
			return done ();
		}

		private static void Frame ()
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = frameTime;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ()) {
				if (!b.started && b.isActiveAndEnabled) {
					b.started = true;
					Call (b, "Start");
				}
			}
			Each ("Update");
			foreach (MonoBehaviour b in Behaviours ()) {
				if (!b.destroyed)
					b.RunTimers ();
			}
			Each ("LateUpdate");
			Each ("OnGUI");
			while (pending.Count > 0) {
				Object obj = pending [0];
				pending.RemoveAt (0);
				Object.DestroyNow (obj);
			}
			Input.releasedThisFrame.Clear ();
			GUI.clicked.Clear ();
		}

		private static void Each (string method)
		{
			foreach (MonoBehaviour b in Behaviours ()) {
				if (b.started && b.isActiveAndEnabled)
					Call (b, method);
			}
		}

		private static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject go in Scene ()) {
				foreach (Component c in go.components) {
					if (c is MonoBehaviour b)
						all.Add (b);
				}
			}
			return all;
		}

		public static void PressKey (KeyCode key)
		{
			Input.releasedThisFrame.Add (key);
		}

		public static void HoldKey (string name)
		{
			Input.held.Add (name);
		}

		public static void ReleaseKey (string name)
		{
			Input.held.Remove (name);
		}

		public static void MoveMouse (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y, 0);
		}

		/// <summary>The next GUI.Button with this text, in the next frame's OnGUI, reports a click.</summary>
		public static void ClickButton (string text)
		{
			GUI.clicked.Add (text);
		}

		public static void SetPrefab (string path, Func<GameObject> build)
		{
			((GameObject)Resources.Load (path)).builder = build;
		}

		public static void SetScene (string name, Action build)
		{
			scenes [name] = build;
		}

		internal static MethodInfo Find (Type type, string name)
		{
			MethodInfo found;
			if (!methods.TryGetValue ((type, name), out found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = Array.Find (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
						m => m.Name == name && m.GetParameters ().Length <= 1);
				methods [(type, name)] = found;
			}
			return found;
		}

		internal static object Invoke (MethodInfo method, object target, object[] args)
		{
			try {
				return method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		/// <summary>Calls the behaviour's method of that name, if it has one; a coroutine is started.</summary>
		internal static void Call (MonoBehaviour b, string name)
		{
			MethodInfo method = Find (b.GetType (), name);
			if (method == null || method.GetParameters ().Length > 0)
				return;
			object result = Invoke (method, b, null);
			if (result is System.Collections.IEnumerator routine)
				b.StartCoroutine (routine);
		}
	}
}
