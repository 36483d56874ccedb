/*
 * Shows the end screen for a tournament match. Start fills the title, team names, flags and score
 * from static game state, then either removes the next-match button or animates it. Each button
 * handler that leaves resets Time.timeScale to 1 before loading a scene. Quitting either leaves at
 * once or first opens an alert dialog. The dialog's static confirm event is subscribed here and
 * unsubscribed in OnDestroy.
 */
using UnityEngine;

public class TournamentMatchEndMenuManager : MonoBehaviour {
	
	public UILabel goalsLabel;
	public UILabel team1Label;
	public UILabel team2Label;
	public UISprite team1Sprite;
	public UISprite team2Sprite;
	public GameObject nextMatchButton;
	public UILabel matchSummaryText;
    public UILabel menuTitleLabel;
	/// <summary>
	/// Set in Start from GameConstants.winner; Start destroys the next-match button when it is
	/// false.
	/// </summary>
	bool isPlayerWonMatch;
	
	void Start () {
		isPlayerWonMatch = GameConstants.winner == GameConstants.Winner.PLAYER;

        menuTitleLabel.text = GameModeManager.tournamentMatchTitle(GameModeManager.tournamentMatchNumber);
        Debug.Log(GameModeManager.tournamentMatchNumber + " " + GameModeManager.tournamentTotalMatches);
        // The button is removed on a loss or on the last match. For example, with
        // tournamentTotalMatches 4, match number 3 is the last one, so the button goes even after
        // a win.
        if (GameModeManager.tournamentMatchNumber == GameModeManager.tournamentTotalMatches - 1 || isPlayerWonMatch == false)
		{
			Destroy(nextMatchButton);

		}
		else
        {
            // MoveFrom starts the button's first child at local y 81 and moves it back to its
            // placed position, looping every second.
            iTween.MoveFrom(nextMatchButton.gameObject.transform.GetChild(0).gameObject, iTween.Hash("y", 81, "loopType", "loop", "isLocal", true,"Time", 1f));
        }
		team1Label.text = ControllerScript.team1Name;
		team2Label.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
		team1Sprite.spriteName = ControllerScript.team1Name;
		team2Sprite.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		goalsLabel.text = GameStatsScript.ownTeamGoals + " - " + GameStatsScript.otherTeamGoals;
		dispayStoreItemDialog();
	}
	
	public void restartButtonClicked()
	{
		// Restores normal time speed before changing scene, so the next scene does not start with
		// a scaled clock.
		Time.timeScale = 1f;
		ControllerScript.LoadGamePlayScene();
	}

	public void nextMatchButtonClicked()
	{	
		Time.timeScale = 1f;
        MenuManager.state = MenuManager.MenuState.VERSUS_MENU;
		Application.LoadLevel("MainMenuScene");
	}

	public void tellFriendButtonClicked()
	{
	}
    
	public void QuitMatchButtonClicked()
	{
		Time.timeScale =1f;
        // On the last sudden-death match, quitting happens at once; otherwise the player must
        // confirm in the alert dialog.
        if (GameConstants.suddenDeathMatchNumber == GameConstants.suddenDeathTotalMatches - 1)
        {
            QuitTournament();
        }
        else
        {
            // Removing before adding leaves at most one subscription from this instance, even if
            // the quit button is pressed several times.
            AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
            AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
            AlertDialogManager.descriptionText = "Are you sure you want to quit Tournament?";
            AlertDialogManager.enableCloseButton = true;
            Instantiate(Resources.Load("SubMenus/AlertDialog"));
        }
	}
	void dispayStoreItemDialog()
	{
	}

    void QuitTournament()
    {
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        GameConstants.SuddenDeathQuitAndResetStaticVariables();
        Application.LoadLevel("MainMenuScene");
    }
       
	void AlertDialogConfirmButtonClicked()
	{
		Debug.Log ("onclick Event recieved in button listener");
        QuitTournament();
	}

    void OnDestroy()
    {
        Debug.Log("Removed From Listener");
        // The event is static, so it would otherwise keep calling this handler after the menu is
        // gone.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
    }
}
