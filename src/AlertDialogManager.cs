using UnityEngine;

/// <summary>
/// Confirmation dialog: callers set the static text and options, subscribe to
/// AlertDialogConfirmButtonClicked, then instantiate it. OK raises the event once and closes.
/// </summary>
public class AlertDialogManager : MonoBehaviour {

	public static string descriptionText;

	public static bool enableCloseButton;

	public static bool shouldShowCoinWidget;

	public static string coinText;

	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;

	public UILabel descriptionLabel;
	public GameObject closeButton;
	public GameObject coinWidget;
	public UILabel coinLabel;
	public GameObject alertBoxBody;

	void Awake ()
	{
		descriptionLabel.text = descriptionText;
		closeButton.SetActive(enableCloseButton);
		coinWidget.SetActive(shouldShowCoinWidget);
		coinLabel.text = coinText;
		//do an animation
		iTween.ScaleFrom (alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
	}

	public void closeButtonClicked ()
	{
		Destroy (transform.root.gameObject);
	}

	public void okButtonClicked ()
	{
		if (AlertDialogConfirmButtonClicked != null)
			AlertDialogConfirmButtonClicked();
		Destroy (transform.root.gameObject);
	}
}
