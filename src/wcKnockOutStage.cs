/*
 * Shows the world cup knockout bracket from the group results left in wcGroupStage's static
 * fields, so the group screen must have drawn both groups first. The semi-finals pair group A's
 * first with group B's second, and A's second with B's first. After the first knockout match the
 * final pairs the stored winner with group B's leader. After the second knockout match the
 * champion is shown and the next button is removed. The next button starts the player's next match
 * through the versus menu, or opens the loss menu when the player's team is not the winner or not
 * in slot 0.
 */
using UnityEngine;
using System.Collections;

public class wcKnockOutStage : MonoBehaviour {

	public UISprite[] qualifiers;

	public UISprite[] semiFinalist;
	public UISprite[] Finalist;
	public UISprite Winner;

	public UILabel WinnerLabel;

	private string opponentTeam;

	private wcTournament tournament5;
	private wcTournament tournament6;
	private wcTournament	final;

	public GameObject nextBtn;
	private string[] wcSemifinalTeam = new string[4];
	private string[] wcSemifinalPlayers = new string[4];
	
	private string[] wcfinalTeam = new string[2];
	private string[] wcfinalPlayers = new string[2];
	// Use this for initialization
	void Start () {
		GameConstants.wcLoadWinningTeam();
		// On the first visit the player's team is stored as the current winner, which
		// nextButtonClicked requires before it offers a match.
		if(GameConstants.wcknockoutMatch == 0 ){
			GameConstants.winningTeamName = ControllerScript.team1Name;
			GameConstants.wcSaveWinningTeam();
		}
		ControllerScript.team1 = ControllerScript.team1;
		GameConstants.wcLoadtournamentStaticVariablesValue();
		// Slots 0 and 1 form one semi-final, and slots 2 and 3 form the other.
		wcSemifinalTeam [0] = wcGroupStage.a1;
		wcSemifinalTeam [1] = wcGroupStage.b2;
		wcSemifinalTeam [2] = wcGroupStage.a2;
		wcSemifinalTeam [3] = wcGroupStage.b1;
		
		
		
		// team2 becomes the index of the group B runner-up among the first nine team names; that
		// team is the player's semi-final opponent.
		for(int i = 0; i < 9; i++){
			if(wcSemifinalTeam[1] == ControllerScript.getTeamNameInt(i)){
				ControllerScript.team2 =  i;
			}
		}
		// Swaps the group A name fields when the second one equals the player's name, so slot 0
		// holds the player's entry.
		if(wcGroupStage.a2PlayerName.Equals(GameConstants.getPlayerName())){
			string str = wcGroupStage.a1PlayerName;
			wcGroupStage.a1PlayerName = wcGroupStage.a2PlayerName;
			wcGroupStage.a2PlayerName = str;
		}

		wcSemifinalPlayers[0] = wcGroupStage.a1PlayerName;
		wcSemifinalPlayers[1] = wcGroupStage.b2PlayerName;
		wcSemifinalPlayers[2] = wcGroupStage.a2PlayerName;
		wcSemifinalPlayers[3] = wcGroupStage.b1PlayerName;
		
		GameConstants. OpponentPlayerName = wcGroupStage.b2PlayerName;
		
		semiFinalist[0].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[0];
		semiFinalist[1].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[1];
		semiFinalist[2].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[2];
		semiFinalist[3].GetComponentInChildren<UILabel>().text = wcSemifinalPlayers[3];

		super4();

		// The final exists only after the first knockout match. Slot 0 is the stored winner,
		// labelled with the group A leader's name if that is the player's team and with the group
		// B runner-up's name otherwise. Slot 1 is always group B's leader.
		if(GameConstants.wcknockoutMatch >= 1){
			
			wcfinalTeam[0] = GameConstants.winningTeamName;
			
			if(GameConstants.winningTeamName.Equals(ControllerScript.team1Name)){
				wcfinalPlayers[0] = wcGroupStage.a1PlayerName;
				Finalist[0].GetComponentInChildren<UILabel>().text = wcfinalPlayers[0];
			}
			else{
				wcfinalPlayers[0] = wcGroupStage.b2PlayerName;
				Finalist[0].GetComponentInChildren<UILabel>().text = wcfinalPlayers[0];
			}
			
			wcfinalTeam[1] = wcGroupStage.b1;
			wcfinalPlayers[1] = wcGroupStage.b1PlayerName;
			
			GameConstants. OpponentPlayerName = wcGroupStage.b1PlayerName;
			
			Finalist[1].GetComponentInChildren<UILabel>().text = wcfinalPlayers[1];
			finalContender();
		}
		// At a count of 2 the champion is shown and the next button is destroyed, so no further
		// match can start from here.
		if(GameConstants.wcknockoutMatch == 2){
			Winner.spriteName = GameConstants.winningTeamName;
			
			if(GameConstants.winningTeamName.Equals(ControllerScript.team1Name)){
				WinnerLabel.text = GameConstants.getPlayerName () + "(" + GameConstants.winningTeamName + ")";
			}
			else
			{
				WinnerLabel.text = Finalist[1].GetComponentInChildren<UILabel>().text + "(" + GameConstants.winningTeamName + ")";
			}
			Destroy(nextBtn);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	private void super4(){
		// Runs for any non-negative match count. The sprites and tournament6 use entries 0 to 3 of
		// wcSFTeams, which are the four appended by super4Selection only if the list was empty.
		if (GameConstants.wcknockoutMatch >= 0)
		{
			super4Selection();
			for (int i = 0; i < 4; i++)
			{
				tournamentTeam team = (tournamentTeam)GameConstants.wcSFTeams[i];
				semiFinalist[i].spriteName = team.name;
			}
			tournament6 = new wcTournament();
			tournament6.intialized(GameConstants.wcSFTeams, 0, 3);
			GameConstants.wcSavetournamentStaticVariablesValue();
		}
	}	
	/// <summary>
	/// Loads saved state, creates the list when it is null and appends the four semi-finalists in
	/// bracket order.
	/// </summary>
	public void super4Selection()
	{
		GameConstants.wcLoadtournamentStaticVariablesValue();
		if(GameConstants.wcSFTeams == null)
		{
			Debug.Log(" tournament playing teams was null . ");
			GameConstants.wcSFTeams = new ArrayList();
		}
		
		for (int i = 0; i < 4; i++)
		{
			tournamentTeam team = new tournamentTeam(wcSemifinalTeam[i], wcSemifinalPlayers[i], 0, i, false, 0, 0, 0, false);
			GameConstants.wcSFTeams.Add(team);
		}
	}
	
	private void finalContender()
	{
		if (GameConstants.wcknockoutMatch >= 1)
		{
			GameConstants.wcLoadtournamentStaticVariablesValue();
			if(GameConstants.wcFinalTeams == null)
			{
				Debug.Log(" tournament playing teams was null . ");
				GameConstants.wcFinalTeams = new ArrayList();
			}
			
			for (int i = 0; i < 2; i++)
			{
				tournamentTeam team = new tournamentTeam(wcfinalTeam[i], wcfinalPlayers[i], 0, i, false, 0, 0, 0, false);
				GameConstants.wcFinalTeams.Add(team);
			}
			// Reads entries 0 and 1 of wcFinalTeams, which differ from the pair just appended if
			// the loaded list was not empty.
			for (int i = 0; i < 2; i++)
			{
				tournamentTeam team = (tournamentTeam) GameConstants.wcFinalTeams[i];
				Finalist[i].spriteName = team.name;
				print("Final Players: " + team.PlayerName);
				wcfinalPlayers[i] = team.PlayerName;
				Finalist[i].GetComponentInChildren<UILabel>().text = wcfinalPlayers[i];
				// Sets team2 to the slot 1 finalist's index; the result is the same on both passes
				// of the outer loop.
				for(int j = 0; j< 9;j++){
					if(wcfinalTeam[1] == ControllerScript.getTeamNameInt(j)){
						ControllerScript.team2 = j;
					}
				}
				
			}
			
			final = new wcTournament();
			// The inclusive range 0 to 1 puts both finalists in the final.
			final.intialized (GameConstants.wcFinalTeams,0,1);
			GameConstants.wcSavetournamentStaticVariablesValue();
		}
		
	}

	/// <summary>
	/// Returns to the group stage screen and sets the world cup menu state.
	/// </summary>
	public void backBtn(){
		MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
		Instantiate(Resources.Load("Menus/wcGroupStage"));
		Destroy(transform.root.gameObject);
	}


	public void nextButtonClicked()
	{
		print("//////  winning team. " + GameConstants.winningTeamName );
		
		// For example, at a count of 0 with the player's team in semi-final slot 0, the opponent
		// becomes slot 1's team and the versus menu opens; any other winner opens the loss menu.
		if (GameConstants.winningTeamName.Equals (ControllerScript.team1Name))
		{
			GameModeManager.mode = GameModeManager.GameMode.QUARTERFINAL;
			
			MenuManager.state = MenuManager.MenuState.WCKNOCKOUTS;
			if(GameConstants.wcknockoutMatch == 0){
				// The player must hold slot 0 of the semi-final or final to get an opponent;
				// otherwise only the loss menu appears.
				if(semiFinalist[0].spriteName.Equals(ControllerScript.team1Name)){
					GameConstants.tournamentOppenentTeam = semiFinalist[1].spriteName;
				}
				else
				{
					Instantiate(Resources.Load("SubMenus/wcLossMenu"));
					print("You loosed the tournament");
					return;
				}
				Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
				Destroy(transform.root.gameObject);
			}
			// After the semi-final, the same check runs on the final's slots.
			if(GameConstants.wcknockoutMatch == 1){
				if(Finalist[0].spriteName.Equals(ControllerScript.team1Name)){
					GameConstants.tournamentOppenentTeam = Finalist[1].spriteName;
				}
				else
				{
					Instantiate(Resources.Load("SubMenus/wcLossMenu"));
					print("You loosed the tournament");
					return;
				}
				Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
				Destroy(transform.root.gameObject);
			}
		}
		else
		{
			Instantiate(Resources.Load("SubMenus/wcLossMenu"));
			print("You lost the tournament...");
		}
	}
}
