/*
 * Runs the world cup group stage screen. Start puts the player's team in slot 0 of an eight-team
 * line-up and builds the shared GameConstants.wcPlayingTeams list only on a fresh tournament. It
 * then splits that list into group A (entries 0 to 3) and group B (entries 4 to 7) and draws both
 * tables. groupA and groupB publish each group's top two in static fields that the knockout screen
 * reads. After match 3 the next button leads to the knockouts or the loss menu; before that it
 * starts the next group match. Alert-dialog handlers on a static event are removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class wcGroupStage : MainMenuListener
{

	//GroupA
	public GameObject[] wcGroupA;
	//GroupB
	public GameObject[] wcGroupB;
	//GroupC
	public GameObject[] wcGroupC;
	//GroupD
	public GameObject[] wcGroupD;

	public GameObject gA;
	public GameObject gB;
	public GameObject gC;
	public GameObject gD;

	/// <summary>
	/// Counts taps on the reset button; resetWorldCup acts on the second tap.
	/// </summary>
	private int resetCount = 0;
	public UILabel resetCounter;

	public UILabel group;
	public UILabel matchTitleLabel;
	public UISlider matchProgressBar;
	public UILabel progressPercentage;

	/// <summary>
	/// Sprite names of the top two teams in each group, set by groupA and groupB and read by the
	/// knockout screen.
	/// </summary>
	public static string a1;
	public static string b1;
	public static string c1;
	public static string d1;
	public static string a2;
	public static string b2;
	public static string c2;
	public static string d2;

	/// <summary>
	/// Filled from each row's fourth label, which groupA and groupB set to the team name.
	/// </summary>
	public static string a1PlayerName;
	public static string b1PlayerName;
	public static string a2PlayerName;
	public static string b2PlayerName;


	public GameObject groupAButtonPressedState;
	public GameObject groupBButtonPressedState;

	private wcTournament tournament1;
	private wcTournament tournament2;
	private wcTournament tournament3;
	private wcTournament tournament4;




	private string[] teamNamesArray;
	private string[] PlayerNamesArray;
	/// <summary>
	/// Slot 0 holds the player's team and slots 1 to 7 hold its opponents; teamLineUp writes only
	/// the first eight player-name slots.
	/// </summary>
	private string[] wcTeamArray = new string[8];
	private string[] wcTeamPlayerName = new string[28];

	void Awake()
	{
		groupBButtonPressedState.SetActive(false);
	}
	public void loadtournamentTeams()
	{
		GameConstants.wcLoadtournamentStaticVariablesValue();
		matchTitleLabel.text = "Match # " + GameConstants.wcMatchNumber;
		// Teams are built only when no match has been played and the list is empty; otherwise the
		// loaded list is kept as is.
		if (GameConstants.wcMatchNumber == 0 && GameConstants.wcPlayingTeams.Count <= 0)
		{
			tournamentRandomTeamSelection();
		}
	}




	void Start()
	{    
		resetCount = 0;
		resetCounter.text = "Reset All";
		GameConstants.loadMySelectedTeam();
		GameConstants.wcLoadWinningTeam();
		ControllerScript.myPlayerName = GameConstants.getPlayerName();
		PlayerNamesArray = ControllerScript.getArrayOfPlayerNames();
		teamNamesArray = ControllerScript.getArrayOfTopPlayingTeamss;
		// teamLineUp must run before loadtournamentTeams, because building a fresh tournament
		// reads wcTeamArray and wcTeamPlayerName.
		teamLineUp();
		loadtournamentTeams();
		//create tournament1
		tournament1 = new wcTournament();
		// End indices are inclusive, so each group gets four entries and the list needs at least
		// eight.
		tournament1.intialized(GameConstants.wcPlayingTeams, 0, 3);
		//create tournament2
		tournament2 = new wcTournament();
		tournament2.intialized(GameConstants.wcPlayingTeams, 4, 7);
		// Before the first match the insertion order stands, which keeps the player's team first
		// in group A.
		if(GameConstants.wcMatchNumber >= 1){
			tournament1.wcTeams.Sort(new sortTeamsByPoints());
			tournament2.wcTeams.Sort(new sortTeamsByPoints());
		}
		gA.SetActive(true);
		gB.SetActive(false);
		groupA();
		// Marks only the first team whose match number equals the current one; the break stops any
		// further marks.
		for(int i = 0; i < GameConstants.wcPlayingTeams.Count; i++){
			tournamentTeam team = (tournamentTeam) GameConstants.wcPlayingTeams[i];
			if(team.matchNumber == GameConstants.wcMatchNumber){
				team.playing = true;
				break;
			}
		}
		matchProgressBar.value = 0;

	}
	/// <summary>
	/// Orders teams by points, highest first: a team with 6 points against one with 3 gives -1, so
	/// it comes first. Equal points give 0, and because ArrayList.Sort is not stable, teams level
	/// on points may change places between sorts.
	/// </summary>
	private class sortTeamsByPoints : IComparer
	{
		int IComparer.Compare(System.Object a, System.Object b)
		{
			tournamentTeam teamA = (tournamentTeam)a;
			tournamentTeam teamB = (tournamentTeam)b;

			if (teamA.pointss < teamB.pointss)
				return 1;
			if (teamA.pointss > teamB.pointss)
				return -1;
			else
				return 0;
		}
	}

	/// <summary>
	/// Confirm handler for the qualification dialog: opens the knockout screen, destroys this one
	/// and unsubscribes itself.
	/// </summary>
	void AlertDialogConfirmButtonClicked(){
		Instantiate(Resources.Load("Menus/wcKnockOuts"));
		Destroy(transform.root.gameObject);
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
	}

	void LateUpdate()
	{
		if (GameConstants.wcMatchNumber >= 1)
		{
			// Converting to float before dividing keeps the fraction; integer division would make
			// 2/3 zero.
			float value = GameConstants.wcMatchNumber;
			value /= 3;
			// The bar grows by 0.005 each frame while it is at or below the target. After match 2
			// the target is about 0.667, which takes roughly 134 frames from 0.
			if (matchProgressBar.value <= value)
			{
				matchProgressBar.value += 0.005f;
			}
			progressPercentage.text = "" + GameConstants.wcMatchNumber + "/" + 3;
		}
		else
		{
			matchProgressBar.value = 0.001f;
			progressPercentage.text = "0/3";
		}
	}
	/// <summary>
	/// Copies team and player names into slots 0 to 7 of the line-up, with the player's team first.
	/// When a later index names the player's team, that slot takes the last team and the last
	/// player name instead, so the player's team appears only once. For example, a match at index 3
	/// puts the final array entry in slot 3.
	/// </summary>
	public void teamLineUp(){
		gA.SetActive(true);
		gB.SetActive(false);
		gC.SetActive(false);
		gD.SetActive(false);
		teamNamesArray[0] = ControllerScript.team1Name;
		print("my team name is .  " + ControllerScript.team1Name);
		wcTeamArray [0] = teamNamesArray [0];
		wcTeamPlayerName [0] = GameConstants.getPlayerName();
		for(int i = 1; i < 8; i++){
			if(ControllerScript.getTeamNameInt(i).Equals(ControllerScript.team1Name)){
				print("matched: " + teamNamesArray[i]);
				teamNamesArray[i] = ControllerScript.getTeamNameInt(teamNamesArray.Length-1);
				PlayerNamesArray[i] = PlayerNamesArray[PlayerNamesArray.Length-1];
			}

			wcTeamArray [i] = teamNamesArray [i];
			wcTeamPlayerName [i] = PlayerNamesArray [i];
		}
	}

	public void groupA()
	{
		GameConstants.loadMySelectedTeam();
		groupAButtonPressedState.SetActive(true);
		groupBButtonPressedState.SetActive(false);

		gA.SetActive(true);
		gB.SetActive(false);
		// Rows show tournament1 in its current order, which is sorted by points once a match has
		// been played.
		for (int i = 0; i < 4; i++)
		{
			tournamentTeam team = (tournamentTeam)tournament1.wcTeams[i];
			wcGroupA[i].GetComponentInChildren<UISprite>().spriteName = team.name;
			// Relies on the child label order: win, lose, draw, name, points.
			UILabel[] labels = wcGroupA[i].GetComponentsInChildren<UILabel>();
			labels[0].text = "" + team.win;
			labels[1].text = "" + team.lose;
			labels[2].text = "" + team.draw;
			labels[3].text = "" + team.name;
			labels[4].text = "" + team.pointss;
			labels[3].GetComponent<UILocalize>().key = labels[3].text;
			// Reloading the current language applies the new UILocalize key, so the team name is
			// translated.
			Localization.LoadAndSelect(Localization.language);

			if (i == 0)
			{
				a1PlayerName = "" + labels[3].text;
			}
			else if (i == 1)
			{
				a2PlayerName = "" + labels[3].text;
			}
		}
		a1 = wcGroupA[0].GetComponentInChildren<UISprite>().spriteName;
		a2 = wcGroupA[1].GetComponentInChildren<UISprite>().spriteName;
		// If the player's team is second, a1 and a2 swap so that a1 names it; the name fields stay
		// in table order.
		if (a2 == ControllerScript.team1Name)
		{
			a1 = wcGroupA[1].GetComponentInChildren<UISprite>().spriteName;
			a2 = wcGroupA[0].GetComponentInChildren<UISprite>().spriteName;
		}
	}

	/// <summary>
	/// Same as groupA for group B, without the swap, so b1 is the group B leader.
	/// </summary>
	public void groupB()
	{
		gA.SetActive(false);
		gB.SetActive(true);
		groupAButtonPressedState.SetActive(false);
		groupBButtonPressedState.SetActive(true);
		for (int i = 0; i < 4; i++)
		{
			tournamentTeam team = (tournamentTeam)tournament2.wcTeams[i];
			wcGroupB[i].GetComponentInChildren<UISprite>().spriteName = team.name;
			UILabel[] labels = wcGroupB[i].GetComponentsInChildren<UILabel>();
			labels[0].text = "" + team.win;
			labels[1].text = "" + team.lose;
			labels[2].text = "" + team.draw;
			labels[3].text = "" + team.name;
			labels[4].text = "" + team.pointss;
			labels[3].GetComponent<UILocalize>().key = labels[3].text;
			Localization.LoadAndSelect(Localization.language);

			if (i == 0)
			{
				b1PlayerName = "" + labels[3].text;
			}
			else if (i == 1)
			{
				b2PlayerName = "" + labels[3].text;
			}
		}
		b1 = wcGroupB[0].GetComponentInChildren<UISprite>().spriteName;
		b2 = wcGroupB[1].GetComponentInChildren<UISprite>().spriteName;
	}

	public void nextButtonClicked()
	{
		// Saves state, then redraws both groups so a1, a2, b1 and b2 reflect the current standings
		// before they are checked.
		GameConstants.wcSavetournamentStaticVariablesValue();
		groupA();
		groupB();
		if (GameConstants.wcMatchNumber == 3)
		{
			//if last match with hosting team, got to quarter finalits
			if (GameConstants.wcMatchNumber == 3 && a1 == ControllerScript.team1Name && GameConstants.wcknockoutMatch == 0)
			{
				// Removing before adding keeps a single subscription even if next is tapped more
				// than once.
				AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
				AlertDialogManager.AlertDialogConfirmButtonClicked += AlertDialogConfirmButtonClicked;
				groupA();
				groupB();
				AlertDialogManager.descriptionText = "good job. you have qualified for worldcup knockouts !!!";
				AlertDialogManager.shouldShowCoinWidget = false;
				AlertDialogManager.enableCloseButton = true;
				Instantiate(Resources.Load("SubMenus/AlertDialog"));
			}
			if (a1 == ControllerScript.team1Name || a2 == ControllerScript.team1Name)
			{
				// A qualified player who has already played a knockout match goes straight to the
				// knockout screen.
				if (GameConstants.wcknockoutMatch > 0)
				{
					Instantiate(Resources.Load("Menus/wcKnockOuts"));
					Destroy(transform.root.gameObject);
				}

			}
			else
			{
				Instantiate(Resources.Load("SubMenus/wcLossMenu"));
			}

		}
		else
		{
			// Walks group A in table order and takes the first team, other than the player's, that
			// has not yet played the host; it marks that team as played and breaks. The opponent
			// names and team2 are written for every team visited, so they describe the chosen team
			// when the loop breaks.
			for(int i = 0; i< 4; i++){
				tournamentTeam team = (tournamentTeam)tournament1.wcTeams[i];
				GameConstants.OpponentPlayerName = team.PlayerName;
				GameConstants.OpponentTeamName = team.name;
				// team2 becomes the index, among the first nine team names, whose name matches;
				// the last match found wins.
				for(int j = 0; j< 9; j++){
					if(ControllerScript.getTeamNameInt(j) == GameConstants.OpponentTeamName){
						ControllerScript.team2 = j;
					}
				}
				if(team.alreadyPlayedWithHost == false && team.name != ControllerScript.team1Name){
					team.alreadyPlayedWithHost = true;
					GameConstants.tournamentOppenentTeam = team.name;
					break;
				}
			}
			Instantiate(Resources.Load("SubMenus/VersusMenu3d"));
			Destroy(transform.root.gameObject);
		}
	}

	public void backButtonClicked()
	{
		// With a knockout match count of 2, back asks the player to confirm a full reset;
		// otherwise it returns to the career menu and keeps the state.
		if(GameConstants.wcknockoutMatch == 2){
			AlertDialogManager.AlertDialogConfirmButtonClicked -= resetWorldCupAllSettings;
			AlertDialogManager.AlertDialogConfirmButtonClicked += resetWorldCupAllSettings;
			AlertDialogManager.descriptionText = "reset the tournament? all changes will be lost.";
			AlertDialogManager.enableCloseButton = true;
			AlertDialogManager.shouldShowCoinWidget = false;
			Instantiate(Resources.Load("SubMenus/AlertDialog"));
		}
		else{
			MenuManager.state = MenuManager.MenuState.CAREER_MENU;
			Instantiate(Resources.Load("Menus/CareerMenu"));
			Destroy(transform.root.gameObject);
		}
	}

	/// <summary>
	/// Confirm handler for the reset dialog: opens the career menu, clears the world cup static
	/// state and unsubscribes itself.
	/// </summary>
	private void resetWorldCupAllSettings(){
		Instantiate(Resources.Load("Menus/CareerMenu"));
		GameConstants.wcQuitAndResetStaticVariables();
		resetCount = 0;
		Destroy(transform.root.gameObject);
		AlertDialogManager.AlertDialogConfirmButtonClicked -= resetWorldCupAllSettings;
	}

	void OnDestroy()
	{
		// A dialog closed without confirming leaves its handler on the static event.
		AlertDialogManager.AlertDialogConfirmButtonClicked -= AlertDialogConfirmButtonClicked;
		AlertDialogManager.AlertDialogConfirmButtonClicked -= resetWorldCupAllSettings;
	}
	/// <summary>
	/// The order is fixed, with no random draw: the player's team, then slots 7 down to 4, then
	/// slots 3 down to 1. With eight slots the list reads 0, 7, 6, 5, 4, 3, 2, 1. Group A therefore
	/// holds the player with slots 7, 6 and 5, and group B holds slots 4 to 1.
	/// </summary>
	public void tournamentRandomTeamSelection()
	{
		// A null list is replaced with an empty one before teams are added.
		if(GameConstants.wcPlayingTeams == null)
		{
			Debug.Log(" tournament playing teams was null . ");
			GameConstants.wcPlayingTeams = new ArrayList();
		}
		print("//////////   " + wcTeamArray[0]);
		tournamentTeam team = new tournamentTeam(wcTeamArray[0], wcTeamPlayerName[0], 0, 0, false, 0, 0, 0, false);
		GameConstants.wcPlayingTeams.Add(team);
		for (int i = wcTeamArray.Length - 1; i >= wcTeamArray.Length-4; i--)
		{
			team = new tournamentTeam(wcTeamArray[i], wcTeamPlayerName[i], 0, i, false, 0, 0, 0, false);

			GameConstants.wcPlayingTeams.Add(team);
			print("Teams-A: " + team.name);

		}
		for(int i = wcTeamArray.Length - 5; i >= 1; i--)
		{
			team = new tournamentTeam(wcTeamArray[i], wcTeamPlayerName[i], 0, i, false, 0, 0, 0, false);
			GameConstants.wcPlayingTeams.Add(team);
			print("Teams-B: " + team.name);

		}
	}

	public void resetWorldCup()
	{
		// The first tap only changes the label; the second tap opens the main menu, clears the
		// world cup state and destroys this screen.
		resetCount++;
		if (resetCount == 1)
		{
			resetCounter.text = "Tap Again";
		}
		if (resetCount == 2)
		{
			Instantiate(Resources.Load("Menus/MainMenu"));
			GameConstants.wcQuitAndResetStaticVariables();
			resetCount = 0;
			resetCounter.text = "Reset All";
			Destroy(transform.root.gameObject);
		}
	}
}
