/*
 * Tests drive the world-cup flow through the group screen, the knock-out screen and the fight
 * scene, using hand-built rows and flags in place of the screens' own UI. The tournament state
 * lives in statics on GameConstants (team list, match number, knock-out round, winning team) and
 * on wcGroupStage (group placings and player names). Tests seed that state with Table or direct
 * assignment, save it where a screen must load it, build a screen with Groups or KnockOuts, click
 * its buttons, then check labels, opened menus and the statics. EngineHost.Reset separates phases
 * inside one test, and Fight records a real match result between screens.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class WorldCupTests : GameTest
{
	public WorldCupTests()
	{
		// Mode, player name and team index are set before loadMySelectedTeam. The tests then
		// expect Mexico as the player's team, drawn first and named in the winner label.
		GameConstants.mode = GameConstants.GameMode.WORLDCUP;
		PlayerPrefs.SetString("playerName", "Ann");
		PlayerPrefs.SetInt("team1", 2);
		GameConstants.loadMySelectedTeam();
		// Screens that open an alert get a component the tests can Find and click, instead of a
		// prefab asset.
		EngineHost.SetPrefab("SubMenus/AlertDialog", () => Make<AlertDialogManager>().gameObject);
	}

	/// <summary>A table row: a flag and the win, lose, draw, name and points labels.</summary>
	private static GameObject[] Rows()
	{
		// Four rows per group. The flag sprite carries no UILabel, so label indexes 0 to 4 in Row
		// map straight to win, lose, draw, name and points.
		GameObject[] rows = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			rows[i] = new GameObject("row");
			new GameObject("flag").AddComponent<UISprite>().transform.parent = rows[i].transform;
			for (int k = 0; k < 5; k++) {
				GameObject label = new GameObject("label");
				label.transform.parent = rows[i].transform;
				label.AddComponent<UILabel>();
				label.AddComponent<UILocalize>();
			}
		}
		return rows;
	}

	private static UISprite[] Flags(int count)
	{
		UISprite[] flags = new UISprite[count];
		for (int i = 0; i < count; i++) {
			// Each flag gets a child name label; knock-out tests read the player name for a slot
			// from it.
			flags[i] = new GameObject("flag").AddComponent<UISprite>();
			new GameObject("name").AddComponent<UILabel>().transform.parent = flags[i].transform;
		}
		return flags;
	}

	private static wcGroupStage Groups()
	{
		wcGroupStage groups = Make<wcGroupStage>();
		groups.wcGroupA = Rows();
		groups.wcGroupB = Rows();
		// One engine frame lets the screen's startup code fill the rows before the caller reads
		// them.
		EngineHost.Step();
		return groups;
	}

	private static wcKnockOutStage KnockOuts()
	{
		wcKnockOutStage knockOuts = Make<wcKnockOutStage>();
		knockOuts.semiFinalist = Flags(4);
		knockOuts.Finalist = Flags(2);
		EngineHost.Step();
		return knockOuts;
	}

	private static string Row(GameObject row, int label)
	{
		return row.GetComponentsInChildren<UILabel>()[label].text;
	}

	/// <summary>Plays a match in the fight scene and ends it with GameControlScript's Win or Loss button.</summary>
	private static void Fight(bool win)
	{
		LevelManager levelManager = FightScene.Build();
		EngineHost.Step();
		// The HUD wait's result is ignored. Only the recorded result two lines down is asserted,
		// within 3 seconds.
		EngineHost.RunUntil(() => levelManager.HUD.activeSelf, 30f);
		EngineHost.ClickButton(win ? "Win" : "Loss");
		Assert.True(EngineHost.RunUntil(() => levelManager.matchResults != null, 3f));
	}

	private static void Table(int matches, params (string name, int points)[] teams)
	{
		foreach ((string name, int points) in teams)
			GameConstants.wcPlayingTeams.Add(new tournamentTeam(name, name, points, 0, false, 0, 0, 0, true));
		GameConstants.wcMatchNumber = matches;
		// Saving is needed because screens load the tournament from stored values, not only from
		// the in-memory list.
		GameConstants.wcSavetournamentStaticVariablesValue();
	}

	[Fact]
	public void AFreshCupDrawsEightTeamsWithThePlayerFirst()
	{
		wcGroupStage groups = Groups();
		string[] drawn = new string[8];
		for (int i = 0; i < 8; i++)
			drawn[i] = ((tournamentTeam)GameConstants.wcPlayingTeams[i]).name;
		Assert.Equal(new[] { "Mexico", "Ghana", "Japan", "England", "Russia", "Cuba", "Brazil", "USA" }, drawn);
		// Row 0 of group A shows the player's flag and name, and the title counts matches from
		// zero.
		Assert.Equal(("Mexico", "Mexico", "Match # 0"), (groups.wcGroupA[0].GetComponentInChildren<UISprite>().spriteName, Row(groups.wcGroupA[0], 3), groups.matchTitleLabel.text));

		groups.nextButtonClicked();
		EngineHost.Step();
		// The first opponent is the second drawn team, and its team index becomes 7.
		Assert.Equal(("Ghana", 7, true), (GameConstants.tournamentOppenentTeam, ControllerScript.team2, Opened("SubMenus/VersusMenu3d")));
		// A destroyed Unity object compares equal to null, so this proves the group screen removed
		// itself once the versus menu opened.
		Assert.True(groups == null);
	}

	[Fact]
	public void RecordedMatchesSortTheTable()
	{
		Groups().nextButtonClicked();
		Fight(false);
		wcGroupStage groups = Groups();
		// After one loss, Ghana's 3 points put it at the top of the displayed table. The player
		// stays at index 0 of wcPlayingTeams with one loss recorded.
		Assert.Equal((1, "Ghana", "3", 1), (GameConstants.wcMatchNumber, Row(groups.wcGroupA[0], 3), Row(groups.wcGroupA[0], 4), ((tournamentTeam)GameConstants.wcPlayingTeams[0]).lose));
		groups.nextButtonClicked();
		Assert.Equal("Japan", GameConstants.tournamentOppenentTeam);

		EngineHost.Reset();
		GameConstants.wcPlayingTeams.Clear();
		// With England stored first and level with Mexico on 3 points, the next opponent comes out
		// as England rather than the default draw's third team.
		GameConstants.wcPlayingTeams.Add(new tournamentTeam("England", "England", 3, 0, false, 1, 0, 0, false));
		Table(1, ("Mexico", 3), ("Ghana", 0), ("Japan", 0), ("Russia", 0), ("Cuba", 0), ("Brazil", 0), ("USA", 0));
		Groups().nextButtonClicked();
		Assert.Equal("England", GameConstants.tournamentOppenentTeam);
	}

	[Fact]
	public void AfterThreeMatchesTheTopOfGroupAGoesThrough()
	{
		// Group A is the first four teams, so Mexico on 9 tops it. The first next click raises an
		// alert that is closed, and the second raises the "good job" alert whose OK opens exactly
		// one knock-out screen.
		Table(3, ("Mexico", 9), ("Ghana", 3), ("Japan", 3), ("England", 3), ("Russia", 6), ("Cuba", 6), ("Brazil", 3), ("USA", 0));
		wcGroupStage groups = Groups();
		groups.nextButtonClicked();
		Find<AlertDialogManager>().closeButtonClicked();
		EngineHost.Step();
		groups.nextButtonClicked();
		AlertDialogManager alert = Find<AlertDialogManager>();
		Assert.StartsWith("good job", alert.descriptionLabel.text);
		alert.okButtonClicked();
		Assert.Equal(1, Instances("Menus/wcKnockOuts"));

		EngineHost.Reset();
		GameConstants.wcPlayingTeams.Clear();
		// Mexico drops to third in group A behind two teams on 6 points, so next opens the loss
		// menu.
		Table(3, ("Ghana", 6), ("Japan", 6), ("Mexico", 3), ("England", 3), ("Russia", 6), ("Cuba", 6), ("Brazil", 3), ("USA", 0));
		Groups().nextButtonClicked();
		Assert.True(Opened("SubMenus/wcLossMenu"));
	}

	/// <summary>The group screen after the final, its reset dialog opened with back and closed.</summary>
	private static wcGroupStage BackAfterTheFinalThenClose()
	{
		Table(3, ("Mexico", 3), ("Ghana", 0), ("Japan", 0), ("England", 0), ("Russia", 0), ("Cuba", 0), ("Brazil", 0), ("USA", 0));
		// Round 2 marks a finished final; the back click then raises the reset dialog, which is
		// closed unanswered.
		GameConstants.wcknockoutMatch = 2;
		GameConstants.wcSavetournamentStaticVariablesValue();
		wcGroupStage groups = Groups();
		groups.backButtonClicked();
		Find<AlertDialogManager>().closeButtonClicked();
		EngineHost.Step();
		return groups;
	}

	[Fact]
	public void ResetTakesTwoTapsAndBackAfterTheFinalOffersIt()
	{
		Table(1, ("Mexico", 3), ("Ghana", 0), ("Japan", 0), ("England", 0), ("Russia", 0), ("Cuba", 0), ("Brazil", 0), ("USA", 0));
		wcGroupStage groups = Groups();
		groups.resetWorldCup();
		// The first tap only changes the counter label to "Tap Again" and leaves the match number
		// at 1.
		Assert.Equal(("Tap Again", 1), (groups.resetCounter.text, GameConstants.wcMatchNumber));
		groups.resetWorldCup();
		Assert.Equal((0, true), (GameConstants.wcMatchNumber, Opened("Menus/MainMenu")));

		groups = BackAfterTheFinalThenClose();
		groups.backButtonClicked();
		(Find<AlertDialogManager>()).okButtonClicked();
		// Confirming the dialog raised by back after the final clears both counters and opens one
		// career menu.
		Assert.Equal((0, 0, 1), (GameConstants.wcMatchNumber, GameConstants.wcknockoutMatch, Instances("Menus/CareerMenu")));

		BackAfterTheFinalThenClose().nextButtonClicked();
		EngineHost.Step();
		Make<AlertDialogManager>().okButtonClicked();
		// Next followed by OK on a fresh dialog opens the career menu but keeps the knock-out
		// round at 2.
		Assert.Equal((2, 1), (GameConstants.wcknockoutMatch, Instances("Menus/CareerMenu")));
	}

	[Fact]
	public void KnockOutsPairTheGroupsAndNeedThePlayerInSlotZero()
	{
		(wcGroupStage.a1, wcGroupStage.b2, wcGroupStage.a2, wcGroupStage.b1) = ("Ghana", "Cuba", "Mexico", "Russia");
		(wcGroupStage.a1PlayerName, wcGroupStage.b2PlayerName, wcGroupStage.a2PlayerName, wcGroupStage.b1PlayerName) = ("Kofi Mensah", "Raul Pena", "Ann", "Ivan Orlov");
		// The player's team is placed second in group A, so it is not in slot zero. Next then
		// opens the loss menu instead of a match, and the screen stays alive.
		wcKnockOutStage beaten = KnockOuts();
		beaten.nextButtonClicked();
		EngineHost.Step();
		Assert.Equal((true, false, false), (Opened("SubMenus/wcLossMenu"), Opened("SubMenus/VersusMenu3d"), beaten == null));
		EngineHost.Reset();
		GameConstants.wcknockoutMatch = 1;
		// In round 1 with Russia stored as a finalist, the player is still absent, and the result
		// is the same.
		GameConstants.wcFinalTeams.Add(new tournamentTeam("Russia", "Ivan Orlov", 0, 0, false, 0, 0, 0, false));
		GameConstants.wcSavetournamentStaticVariablesValue();
		beaten = KnockOuts();
		beaten.nextButtonClicked();
		EngineHost.Step();
		Assert.Equal((true, false, false), (Opened("SubMenus/wcLossMenu"), Opened("SubMenus/VersusMenu3d"), beaten == null));

		EngineHost.Reset();
		GameConstants.wcQuitAndResetStaticVariables();
		(wcGroupStage.a1, wcGroupStage.a2) = ("Mexico", "Ghana");
		wcKnockOutStage knockOuts = KnockOuts();
		// Semi-final pairing is A1 against B2 and A2 against B1.
		Assert.Equal(("Mexico", "Cuba", "Ghana", "Russia"), (knockOuts.semiFinalist[0].spriteName, knockOuts.semiFinalist[1].spriteName, knockOuts.semiFinalist[2].spriteName, knockOuts.semiFinalist[3].spriteName));
		Assert.Equal(("Mexico", 3, "Raul Pena"), (GameConstants.winningTeamName, ControllerScript.team2, knockOuts.semiFinalist[1].GetComponentInChildren<UILabel>().text));
		knockOuts.nextButtonClicked();
		// With the player in slot zero, next opens the versus menu against the B2 team.
		Assert.Equal(("Cuba", true, false), (GameConstants.tournamentOppenentTeam, Opened("SubMenus/VersusMenu3d"), Opened("SubMenus/wcLossMenu")));

		GameConstants.wcknockoutMatch = 1;
		GameConstants.wcSavetournamentStaticVariablesValue();
		knockOuts = KnockOuts();
		// In round 1 the player faces the other semi-final winner, team index 4.
		Assert.Equal(("Mexico", "Russia", 4), (knockOuts.Finalist[0].spriteName, knockOuts.Finalist[1].spriteName, ControllerScript.team2));
		knockOuts.nextButtonClicked();
		Assert.Equal("Russia", GameConstants.tournamentOppenentTeam);

		GameConstants.winningTeamName = "Russia";
		GameConstants.wcSaveWinningTeam();
		GameConstants.wcknockoutMatch = 2;
		GameConstants.wcSavetournamentStaticVariablesValue();
		knockOuts = KnockOuts();
		// In round 2 the winner label reads player name then team in brackets, and the next button
		// has been destroyed.
		Assert.Equal(("Russia", "Ivan Orlov(Russia)", true), (knockOuts.Winner.spriteName, knockOuts.WinnerLabel.text, knockOuts.nextBtn == null));
	}

	[Fact]
	public void TheWholeCupIsPlayedThroughAndSurvivesAReload()
	{
		for (int match = 1; match <= 3; match++) {
			Groups().nextButtonClicked();
			// The player loses the second group match and wins the first and third. The counters
			// are then cleared and reloaded to prove each result was saved.
			Fight(match != 2);
			GameConstants.wcMatchNumber = 0;
			GameConstants.wcPlayingTeams = new ArrayList();
			GameConstants.wcLoadtournamentStaticVariablesValue();
			Assert.Equal(match, GameConstants.wcMatchNumber);
		}
		wcGroupStage groups = Groups();
		// Two wins and one loss give Mexico 6 points at the top of group A.
		Assert.Equal(("Mexico", "6", "2", "1"), (Row(groups.wcGroupA[0], 3), Row(groups.wcGroupA[0], 4), Row(groups.wcGroupA[0], 0), Row(groups.wcGroupA[0], 1)));
		groups.nextButtonClicked();
		(Find<AlertDialogManager>()).okButtonClicked();

		KnockOuts().nextButtonClicked();
		string semiFinal = GameConstants.tournamentOppenentTeam;
		Fight(true);
		// The knock-out round and the winner are cleared and reloaded, proving the semi-final win
		// was stored; Russia is the group B winner.
		GameConstants.wcknockoutMatch = 0;
		GameConstants.winningTeamName = "";
		GameConstants.wcLoadtournamentStaticVariablesValue();
		GameConstants.wcLoadWinningTeam();
		Assert.Equal((1, "Mexico", "Russia"), (GameConstants.wcknockoutMatch, GameConstants.winningTeamName, wcGroupStage.b1));

		KnockOuts().nextButtonClicked();
		Assert.Equal(("Cuba", "Russia"), (semiFinal, GameConstants.tournamentOppenentTeam));
		Fight(true);
		wcKnockOutStage knockOuts = KnockOuts();
		// Winning the final moves the cup to round 2 and shows the player's name with the team.
		Assert.Equal((2, "Mexico", "Ann(Mexico)"), (GameConstants.wcknockoutMatch, knockOuts.Winner.spriteName, knockOuts.WinnerLabel.text));
	}
}
