// Stand-in for the ad plug-in's AdManager: ChangeState only logs the state; no ad is ever shown.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public void ChangeState ()
	{
		Debug.Log ("Ad state: " + AdConstants.currentState + " (no ad is shown)");
	}
}
