/*
 * Ends a world cup run with a result dialog. Awake shows the static descriptionText and scales the
 * box in from zero, ignoring time scale. Start, which Unity runs after Awake, replaces that text
 * with a win or loss message, credits the matching coin reward, logs an analytics screen and
 * relocalizes the label. Both buttons clear the world cup static state, set the main menu state,
 * load the main menu scene and destroy the dialog's root object.
 */
using UnityEngine;
using System;

public class wcFinalDialogue : MonoBehaviour
{

	public static string descriptionText;

	public static bool enableCloseButton;

	public delegate void OnClickEvent();
	public static event OnClickEvent AlertDialogConfirmButtonClicked;
	public static event OnClickEvent AlertDialogCancelButtonClicked;

	public UILabel descriptionLabel;
	public UILabel coinLabel;
	public GameObject closeButton;
	public GameObject alertBoxBody;
	// Use this for initialization
	void Start()
	{
		// Only an exact string match between the saved winner and the player's team counts as a
		// win; every other name takes the loss branch.
		if (GameConstants.winningTeamName.Equals(ControllerScript.team1Name))
		{
			descriptionLabel.text = "you won the world cup";
			coinLabel.text = "" + GameConstants.coinsToWinCup;
			// The counting animation's end value equals the shown reward, so the label settles on
			// the same number.
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsToWinCup;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsToWinCup);
			GoogleAnalyticsV4.instance.LogScreen("WC_WON");
		}
		else
		{
			descriptionLabel.text = "you lost the world cup.";
			coinLabel.text = "" + GameConstants.coinsToLooseCup;
			coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsToLooseCup;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsToLooseCup);
			GoogleAnalyticsV4.instance.LogScreen("WC_LOST");
		}
		// The English text doubles as the localization key, and reloading the current language
		// makes UILocalize swap in the translation.
		descriptionLabel.GetComponent<UILocalize>().key = descriptionLabel.text;
		Localization.LoadAndSelect(Localization.language);
	}

	void Awake()
	{
		descriptionLabel.text = descriptionText;
		//do an animation
		iTween.ScaleFrom(alertBoxBody, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f, "ignoretimescale", true));
	}




	public void closeButtonClicked()
	{
		Debug.Log("cancel button click");
		GameConstants.wcQuitAndResetStaticVariables();
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMainMenuScene();
		Destroy(transform.root.gameObject);
	}

	public void okButtonClicked()
	{
		GameConstants.wcQuitAndResetStaticVariables();
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		ControllerScript.LoadMainMenuScene();
		Destroy(transform.root.gameObject);
	}

	public void destory()
	{
		Destroy(transform.root.gameObject);
	}
}
