using UnityEngine;

/// <summary>
/// Counts its UILabel up from 0 to endingValue over one second of real time.
/// </summary>
public class NGUICountingLabelScript : MonoBehaviour {

	public int endingValue;
	private float currentValue;

	void Update ()
	{
		if (currentValue < endingValue) {
			currentValue = Mathf.Min(endingValue, currentValue + endingValue * Time.unscaledDeltaTime);
			GetComponent<UILabel>().text = "" + (int)currentValue;
		}
	}
}
