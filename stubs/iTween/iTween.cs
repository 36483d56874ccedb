// Stand-in for the iTween add-on (it can't be had here). ScaleTo, ScaleFrom and MoveFrom add a
// tween to the object that moves it in a straight line, after "delay", to its end state in "Time"
// seconds (of real time with "ignoretimescale"), then sends "oncomplete" to "oncompletetarget";
// "loopType" "loop" starts it again. Keys are read in any case; easing is linear.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Hashtable args;
	private bool scale;
	private Vector3 from;
	private Vector3 to;
	private float elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i].ToString ().ToLowerInvariant ()] = args [i + 1];
		return hash;
	}

	private float Number (string key, float otherwise)
	{
		return args.ContainsKey (key) ? System.Convert.ToSingle (args [key]) : otherwise;
	}

	private Vector3 With (Vector3 v)
	{
		return new Vector3 (Number ("x", v.x), Number ("y", v.y), Number ("z", v.z));
	}

	private static iTween Launch (GameObject target, Hashtable args, bool scale, bool reverse)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.scale = scale;
		Vector3 now = scale ? target.transform.localScale : target.transform.position;
		tween.from = reverse ? tween.With (now) : now;
		tween.to = reverse ? now : tween.With (now);
		tween.Apply (tween.from);
		return tween;
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, args, true, false);
	}

	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		Launch (target, args, true, true);
	}

	public static void MoveFrom (GameObject target, Hashtable args)
	{
		Launch (target, args, false, true);
	}

	private void Apply (Vector3 v)
	{
		if (scale)
			transform.localScale = v;
		else
			transform.position = v;
	}

	void Update ()
	{
		elapsed += true.Equals (args ["ignoretimescale"]) ? Time.unscaledDeltaTime : Time.deltaTime;
		float duration = Number ("time", 1f);
		float t = duration > 0 ? (elapsed - Number ("delay", 0f)) / duration : 1f;
		if (t < 0)
			return;
		Apply (Vector3.Lerp (from, to, t));
		if (t < 1)
			return;
		if (args ["oncomplete"] is string message)
			((args ["oncompletetarget"] as GameObject) ?? gameObject).SendMessage (message);
		if ("loop".Equals (args ["looptype"]))
			elapsed = Number ("delay", 0f);
		else
			Destroy (this);
	}
}
