// Stand-in for the ad mediation plug-in: there is no ad network here, so a reward video is never
// shown and never rewarded.
using UnityEngine;

public class MediationController : MonoBehaviour
{
	public void ShowRewardVideoAd ()
	{
		Debug.Log ("No reward video is available.");
	}
}
