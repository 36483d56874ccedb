// Stand-in for the replay-recording plug-in: nothing is recorded here, so show only logs.
using UnityEngine;

public static class ReplayManager
{
	public static void show ()
	{
		Debug.Log ("No replay is available.");
	}
}
