using UnityEngine;

/// <summary>
/// Tells the player how many coins are missing (GameConstants.neededCoins). OK raises
/// AlertDialogConfirmButtonClicked and closes.
/// </summary>
public class InsufficientAmountDialogListener : MonoBehaviour {

	public static string descriptionText;

	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;

	public UILabel descriptionLabel;
	public UILabel neededCoinsLabel;
	public GameObject alertBoxBody;

	void Awake ()
	{
		descriptionLabel.text = descriptionText;
		neededCoinsLabel.text = "" + GameConstants.neededCoins;
		//do an animation
		iTween.ScaleFrom (alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
	}

	public void okButtonClicked ()
	{
		if (AlertDialogConfirmButtonClicked != null)
			AlertDialogConfirmButtonClicked();
		Destroy (transform.root.gameObject);
	}
}
