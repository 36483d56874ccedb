/*
 * Offers a rematch after the player loses a world cup match. Start replaces the text that Awake
 * set with a prompt naming the rematch cost. OK pays that cost, restores the player's team as the
 * current winner, saves and reloads tournament state and reloads the gameplay scene. Close saves
 * state and loads the gameplay scene with the menu state set to main menu.
 */
using UnityEngine;

public class wcLooseAlert : MonoBehaviour {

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
		descriptionLabel.text = "You loose the match.\nDo you want to rematch?\nCost: " + GameConstants.coinsToRestartwcMatch + " Coins";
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
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadGamePlayScene();
		Destroy (transform.root.gameObject);
	}
	
	public void okButtonClicked ()
	{
		Debug.Log ("ok button taped on alertbox");
		GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.coinsToRestartwcMatch);
		// The knockout screen offers a match only while the winner is the player's team, so this
		// reset lets that match be offered again.
		GameConstants.winningTeamName = ControllerScript.team1Name;
		GameConstants.wcSavetournamentStaticVariablesValue();
		GameConstants.wcLoadtournamentStaticVariablesValue();
		ControllerScript.LoadGamePlayScene();
		Destroy (transform.root.gameObject);
	}
	
	public void destory ()
	{
		Destroy (transform.root.gameObject);
	}
}
