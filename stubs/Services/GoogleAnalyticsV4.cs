// Stand-in for the Google Analytics plug-in (an analytics service, not rebuilt here): LogScreen
// only logs the screen name.
using UnityEngine;

public class GoogleAnalyticsV4
{
	public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4 ();

	public void LogScreen (string title)
	{
		Debug.Log ("Analytics screen: " + title);
	}
}
