/*
 * Tells the player they are out of the world cup and asks whether to reset it. Start replaces the
 * Awake text with a localized message. Both buttons set the career menu state and load the main
 * menu scene. Close saves the tournament state, while OK clears it.
 */
using UnityEngine;

public class wcLossMenuListener : MonoBehaviour {

	public static string descriptionText;
	
	public static bool enableCloseButton;
	
	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static event OnClickEvent AlertDialogCancelButtonClicked;
	
	public UILabel descriptionLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	// Use this for initialization
	void Start () {
		descriptionLabel.text = "badluck, you couldn't make it to the next round. reset world cup ?";
		// The English message is also the localization key, so reloading the language translates
		// it.
		descriptionLabel.GetComponent<UILocalize>().key = descriptionLabel.text;
		Localization.LoadAndSelect(Localization.language);
	}
	
	void Awake ()
	{
		descriptionLabel.text = descriptionText;
		//do an animation
		iTween.ScaleFrom (alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
	}
	
	
	
	
	public void closeButtonClicked ()
	{
		Debug.Log ("cancel button click");
		GameConstants.wcSavetournamentStaticVariablesValue();
		MenuManager.state = MenuManager.MenuState.CAREER_MENU;
		ControllerScript.LoadMainMenuScene();
		Destroy (transform.root.gameObject);
	}
	
	public void okButtonClicked ()
	{
		GameConstants.wcQuitAndResetStaticVariables();
		MenuManager.state = MenuManager.MenuState.CAREER_MENU;
		ControllerScript.LoadMainMenuScene();
		
		Destroy (transform.root.gameObject);
	}
	
	public void destory ()
	{
		Destroy (transform.root.gameObject);
	}
}
