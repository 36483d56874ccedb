// Stand-in for NGUI's Localization. The game ships no translation table, so English is the one
// language and every key shows as itself: LoadAndSelect puts each UILocalize's key on its label.
using UnityEngine;

public static class Localization
{
	public static string language = "English";

	public static void LoadAndSelect (string value)
	{
		language = value;
		foreach (UILocalize localize in Object.FindObjectsOfType<UILocalize> ()) {
			UILabel label = localize.GetComponent<UILabel> ();
			if (label != null && localize.key != null)
				label.text = localize.key;
		}
	}
}
