/*
 * Shows the coin result after a sudden-death match and moves the run on. Start reads
 * GameConstants.winner. A win records the match, pays a bonus that grows with match number and
 * refreshes the gym dialog's coins. A loss shows zero and hides the next button, and a draw only
 * sets the label text. Restart asks for confirmation through the shared alert dialog and charges
 * coins when confirmed. Next match saves the win flag, advances the match number on a win and
 * loads either the victory or main menu scene.
 */
using UnityEngine;

public class TournamentPostMatchSummary : MonoBehaviour {
	private bool isRestartButtonClicked = false;
    public UILabel coinLabel;
    public UILabel bonusLabel;
	public GameObject nextMatchButton;
    public GameObject mainmenuButton;
    public GameObject restartButton;
	bool isPlayerWonMatch; 

	void Start () {
        isRestartButtonClicked = false;
        if (GameConstants.winner == GameConstants.Winner.PLAYER)
		{
            isPlayerWonMatch = true;
            nextMatchButton.SetActive(true);
            GameConstants.recordAMatchWon();
            print("KO Match Number: " + GameConstants.suddenDeathMatchNumber);
            // The bonus rises by 10 coins per later match; at match number 3 it is
            // coinsToWinSuddenDeathMatch + 20.
            int winBonus = (GameConstants.coinsToWinSuddenDeathMatch +(GameConstants.suddenDeathMatchNumber - 1)*10);
            // The counting label animates up to this end value, so it must match the coins
            // actually added.
            coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = winBonus;
            print("Win Bonus: " + winBonus);
            coinLabel.text = winBonus.ToString();
            bonusLabel.text = "reward";
            GameConstants.updateCoins(GameConstants.getCoins() + winBonus );
            // FindGameObjectWithTag returns null if no active object has this tag, so a
            // PlayerGymDialog object must exist in the scene on a win.
            GameObject.FindGameObjectWithTag("PlayerGymDialog").GetComponent<PlayerGymMenuScript>().updateCoins();

        }
		else if(GameConstants.winner == GameConstants.Winner.AI)
		{
            nextMatchButton.SetActive(false);
            coinLabel.text = "0";
            coinLabel.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = 0;
            bonusLabel.text = "match loss";
		}
		else if(GameConstants.winner == GameConstants.Winner.DRAW)
		{
            bonusLabel.text = "match draw";
		}
        // The shown text is used as the localization key, and reloading the current language
        // re-applies the translation.
        bonusLabel.GetComponent<UILocalize>().key = bonusLabel.text;
        Localization.LoadAndSelect(Localization.language);
        // After winning the final match, only the next-match path is left, which leads to the
        // victory scene.
        if (GameConstants.suddenDeathMatchNumber == GameConstants.suddenDeathTotalMatches - 1 && GameConstants.winner == GameConstants.Winner.PLAYER)
        {
            print("//////////////-condition true");
            Destroy(mainmenuButton);
            Destroy(restartButton);
        }
    }
	void Awake()
	{
	}
    void restartMatchForCoins()
    {
        
		ControllerScript.LoadGamePlayScene();
    }

    /// <summary>
    /// Runs when the restart confirmation is accepted. With enough coins it deducts the restart
    /// cost and reloads gameplay. Otherwise it records the shortfall and opens the
    /// insufficient-coins dialog, moving its listener from the alert event to that dialog's event.
    /// </summary>
    void AlertDialogConfirmButtonClicked()
    {

        if (GameConstants.getCoins() >= GameConstants.coinsToRestartSuddenDeathMatch)
        {
            Debug.Log("onclick Event recieved in button listener");
            GameConstants.updateCoins(GameConstants.getCoins() - GameConstants.coinsToRestartSuddenDeathMatch);
            Debug.Log("2: " + GameConstants.getCoins());
            if (isRestartButtonClicked)
            {

                restartMatchForCoins();
            }
            // Called directly only to unsubscribe from the alert event; the object itself is not
            // destroyed.
            OnDestroy();
        }
        else
        {
            // Example: a restart cost of 50 with 30 coins gives neededCoins 20.
            GameConstants.neededCoins = GameConstants.coinsToRestartSuddenDeathMatch - GameConstants.getCoins();
        
            InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked += insufficientDialogConfirmButtonClicked;
            AlertDialogManager.AlertDialogConfirmButtonClicked-=AlertDialogConfirmButtonClicked;
            InsufficientAmountDialogListener.descriptionText = "InSufficient Coins";
            AlertDialogManager.enableCloseButton = true;
            Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog"));
        }
    }
    void insufficientDialogConfirmButtonClicked()
    {
        print("Event Count: ");
        InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked -= insufficientDialogConfirmButtonClicked;
    }
	
	
	public void restartButtonClicked()
	{
        isRestartButtonClicked = true;
        // Removing before adding keeps a single subscription when restart is pressed repeatedly.
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
        AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
		AlertDialogManager.descriptionText = "are you sure you want to restart match?";
		AlertDialogManager.enableCloseButton = true;
        // The coin widget shows the restart cost inside the confirmation dialog.
        AlertDialogManager.shouldShowCoinWidget = true;
        AlertDialogManager.coinText = ""+GameConstants.coinsToRestartSuddenDeathMatch;
		Instantiate(Resources.Load("SubMenus/AlertDialog"));
    }
	public void nextMatchButtonClicked()
	{	
		Time.timeScale = 1f;
        MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
        Debug.Log(" winner " + GameConstants.winner + " " + GameConstants.Winner.PLAYER);

        // A non-win stores flag 0 and keeps the match number. A win stores 1 and moves to the next
        // match before saving.
        if (GameConstants.winner != GameConstants.Winner.PLAYER)
        {
            GameConstants.isSuddenMatchWinner = 0;
            PlayerPrefs.SetInt("isSuddenMatchWinner", GameConstants.isSuddenMatchWinner);
        }
        else
        {
            GameConstants.isSuddenMatchWinner = 1;
            GameConstants.suddenDeathMatchNumber++;
            PlayerPrefs.SetInt("isSuddenMatchWinner", GameConstants.isSuddenMatchWinner);
        }
        
       
        GameConstants.saveSuddenDeathTournament();
        // Example: with 5 total matches, winning match 4 raises the number to 5, equal to the
        // total, so the victory scene loads.
        if (GameConstants.suddenDeathMatchNumber == GameConstants.suddenDeathTotalMatches && GameConstants.isSuddenMatchWinner == 1)
        {
            ControllerScript.LoadVictoryMenuScene();
            // Destroys the whole hierarchy this menu sits in, not just this component.
            Destroy(transform.root.gameObject);
        }
        else
        {
            ControllerScript.LoadMainMenuScene();
            Destroy(transform.root.gameObject);
        }

	}

	public void tellFriendButtonClicked()
	{
	}
    public void QuitMatchButtonClicked()
    {
        Time.timeScale = 1f;
        // Quit shares the next-match path, so it also saves the win flag and leaves the scene.
        nextMatchButtonClicked();
    }

    void OnDestroy()
    {
        Debug.Log("Removed From Listener");
        AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
    }

	
	
}
