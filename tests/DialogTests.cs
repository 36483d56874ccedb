/*
 * Drives the game's dialog screens with scripted clicks and engine steps, then checks coins, saved
 * progress, the loaded level and which dialogs are open. Each test starts from the state that
 * GameTest's constructor resets. The constructor here then maps two dialog prefab paths to
 * factories, so loading those paths builds a live component. Screens are made with Make and
 * advanced with EngineHost.Step or Run before anything done per frame is read. Dialogs opened by a
 * click are reached through Find. Assertions compare tuples, so a failure shows every checked
 * value together.
 */
using UnityEngine;
using Xunit;

public class DialogTests : GameTest
{
	public DialogTests()
	{
		// With these factories, Resources.Load and Instantiate of the two paths yield a real
		// AlertDialogManager or InsufficientAmountDialogListener, which the tests then reach with
		// Find.
		EngineHost.SetPrefab("SubMenus/AlertDialog", () => Make<AlertDialogManager>().gameObject);
		EngineHost.SetPrefab("SubMenus/InsufficientAmoutDialog", () => Make<InsufficientAmountDialogListener>().gameObject);
	}

	/// <summary>
	/// Makes screen T and puts a counting script on the label the selector picks. It then steps one
	/// frame, so the screen's start-up work, such as paying a reward and setting the counter's
	/// target, has run before the test reads anything.
	/// </summary>
	private static T Counted<T>(System.Func<T, UILabel> coinLabel) where T : Component, new()
	{
		T screen = Make<T>();
		coinLabel(screen).gameObject.AddComponent<NGUICountingLabelScript>();
		EngineHost.Step();
		return screen;
	}

	[Fact]
	public void AlertDialogShowsItsOptionsAndConfirmsOnce()
	{
		// The confirm event is static, and GameTest clears it by reflection before each test, so
		// handlers from earlier tests don't add to this count.
		int confirmed = 0;
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => confirmed++;
		// These statics are set before Instantiate. The next assertion reads them back from the
		// labels without any frame being stepped.
		AlertDialogManager.descriptionText = "quit?";
		AlertDialogManager.enableCloseButton = false;
		AlertDialogManager.shouldShowCoinWidget = true;
		AlertDialogManager.coinText = "25";
		Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		AlertDialogManager dialog = Find<AlertDialogManager>();
		Assert.Equal(("quit?", false, true, "25"), (dialog.descriptionLabel.text, dialog.closeButton.activeSelf, dialog.coinWidget.activeSelf, dialog.coinLabel.text));
		dialog.okButtonClicked();
		// The step lets the dialog's destruction take effect, after which the destroyed component
		// compares equal to null.
		EngineHost.Step();
		Assert.Equal((1, true), (confirmed, dialog == null));
	}

	[Fact]
	public void SuddenDeathWinPaysTheRewardAndMovesOn()
	{
		UILabel coins = Header();
		Make<PlayerGymMenuScript>().gameObject.tag = "PlayerGymDialog";
		// With match number 3 and a player win, a single step is expected to pay 70 coins, show
		// them in the header and record one won match.
		GameConstants.suddenDeathMatchNumber = 3;
		TournamentPostMatchSummary summary = Counted<TournamentPostMatchSummary>(s => s.coinLabel);
		Assert.Equal((70, "70", 1), (GameConstants.getCoins(), coins.text, PlayerPrefs.GetInt("matchesWon")));
		Assert.Equal((70, "reward"), (summary.coinLabel.GetComponent<NGUICountingLabelScript>().endingValue, summary.bonusLabel.text));
		// A value of 30 to 40 after 0.5 s is about half of 70, so the label counts up over time
		// rather than jumping. After 1.5 s in all it shows the final 70.
		EngineHost.Run(0.5f);
		Assert.InRange(int.Parse(summary.coinLabel.text), 30, 40);
		EngineHost.Run(1f);
		Assert.Equal("70", summary.coinLabel.text);

		// Next match raises the number from 3 to 4, saves it and returns to the main menu. From
		// match 8 the test expects 9 and the celebration scene instead.
		summary.nextMatchButtonClicked();
		Assert.Equal((4, 4, "MainMenuScene"), (GameConstants.suddenDeathMatchNumber, PlayerPrefs.GetInt("suddenDeathMatchNumber"), Application.loadedLevelName));
		GameConstants.suddenDeathMatchNumber = 8;
		Make<TournamentPostMatchSummary>().nextMatchButtonClicked();
		Assert.Equal((9, "PlayerCelebrationScene"), (GameConstants.suddenDeathMatchNumber, Application.loadedLevelName));
	}

	[Fact]
	public void SuddenDeathRestartChargesOrAsksForCoins()
	{
		GameConstants.winner = GameConstants.Winner.AI;
		GameConstants.updateCoins(130);
		TournamentPostMatchSummary summary = Counted<TournamentPostMatchSummary>(s => s.coinLabel);
		Assert.Equal(("0", "match loss", false), (summary.coinLabel.text, summary.bonusLabel.text, summary.nextMatchButton.activeSelf));
		// The first restart only opens a confirm dialog. Closing it and stepping removes that
		// dialog, so the next Find gets the new one rather than the closed one.
		summary.restartButtonClicked();
		Find<AlertDialogManager>().closeButtonClicked();
		EngineHost.Step();
		summary.restartButtonClicked();
		AlertDialogManager alert = Find<AlertDialogManager>();
		Assert.Equal(("100", true), (alert.coinLabel.text, alert.coinWidget.activeSelf));
		// Confirming with 130 coins pays the cost of 100 and leaves 30. It loads the match and
		// opens no insufficient-coins dialog.
		alert.okButtonClicked();
		Assert.Equal((30, "Boxing_Match", null), (GameConstants.getCoins(), Application.loadedLevelName, Find<InsufficientAmountDialogListener>()));

		// With 30 coins the same restart can't be paid. Coins stay at 30, and neededCoins holds
		// the shortfall, 100 - 30 = 70, which the dialog shows.
		summary = Counted<TournamentPostMatchSummary>(s => s.coinLabel);
		summary.restartButtonClicked();
		Find<AlertDialogManager>().okButtonClicked();
		InsufficientAmountDialogListener insufficient = Find<InsufficientAmountDialogListener>();
		Assert.Equal((30, 70, "70"), (GameConstants.getCoins(), GameConstants.neededCoins, insufficient.neededCoinsLabel.text));
		insufficient.okButtonClicked();
		EngineHost.Step();
		Assert.True(insufficient == null);
	}

	[Fact]
	public void MatchEndOffersTheNextMatchOnlyAfterAWin()
	{
		// Each winner gets a fresh screen. Both cases show the same round title and the rival
		// Brazil, which is team 8 as set by GameTest. After one step the next-match button
		// survives only a player win.
		foreach (GameConstants.Winner winner in new[] { GameConstants.Winner.PLAYER, GameConstants.Winner.AI }) {
			GameConstants.winner = winner;
			TournamentMatchEndMenuManager end = Make<TournamentMatchEndMenuManager>();
			new GameObject("arrow").transform.parent = end.nextMatchButton.transform;
			EngineHost.Step();
			Assert.Equal((winner == GameConstants.Winner.PLAYER, "Quarter Final", "Brazil"), (end.nextMatchButton != null, end.menuTitleLabel.text, end.team2Label.text));
		}
	}

	[Fact]
	public void MatchEndQuitAsksUnlessItIsTheLastMatch()
	{
		// At match 4 after a loss, quitting only asks. Closing the dialog changes nothing, and
		// after a second quit no level has been loaded yet, so loadedLevelName is still empty.
		GameConstants.suddenDeathMatchNumber = 4;
		GameConstants.winner = GameConstants.Winner.AI;
		TournamentMatchEndMenuManager end = Make<TournamentMatchEndMenuManager>();
		end.QuitMatchButtonClicked();
		Find<AlertDialogManager>().closeButtonClicked();
		EngineHost.Step();
		end.QuitMatchButtonClicked();
		Assert.Equal((4, ""), (GameConstants.suddenDeathMatchNumber, Application.loadedLevelName));
		Find<AlertDialogManager>().okButtonClicked();
		Assert.Equal((1, "MainMenuScene", MenuManager.MenuState.MAIN_MENU), (GameConstants.suddenDeathMatchNumber, Application.loadedLevelName, MenuManager.state));
		// A dialog made directly, with no quit before it, leaves the match number at 4 when
		// confirmed.
		GameConstants.suddenDeathMatchNumber = 4;
		Make<AlertDialogManager>().okButtonClicked();
		Assert.Equal(4, GameConstants.suddenDeathMatchNumber);

		// At match 8, quitting resets the number to 1 at once and opens no dialog.
		GameConstants.suddenDeathMatchNumber = 8;
		Make<TournamentMatchEndMenuManager>().QuitMatchButtonClicked();
		Assert.Equal((1, null), (GameConstants.suddenDeathMatchNumber, Find<AlertDialogManager>()));
	}

	[Fact]
	public void WorldCupDialogsPayResetOrReplay()
	{
		// USA is the name of team 1, the player's team set in GameTest, so it counts as a win
		// paying 1000. Japan is a loss that still adds 200, giving 1200.
		GameConstants.winningTeamName = "USA";
		wcFinalDialogue final = Counted<wcFinalDialogue>(d => d.coinLabel);
		Assert.Equal(("you won the world cup", 1000), (final.descriptionLabel.text, GameConstants.getCoins()));
		GameConstants.winningTeamName = "Japan";
		final = Counted<wcFinalDialogue>(d => d.coinLabel);
		Assert.Equal(("you lost the world cup.", 1200), (final.descriptionLabel.text, GameConstants.getCoins()));
		GameConstants.wcMatchNumber = 2;
		final.okButtonClicked();
		Assert.Equal((0, "MainMenuScene"), (GameConstants.wcMatchNumber, Application.loadedLevelName));

		// Closing the loss menu keeps match 3, since reloading the saved tournament values still
		// gives 3, and it sets the career menu state. Confirming instead resets the number to 0.
		GameConstants.wcMatchNumber = 3;
		Make<wcLossMenuListener>().closeButtonClicked();
		GameConstants.wcLoadtournamentStaticVariablesValue();
		Assert.Equal((3, MenuManager.MenuState.CAREER_MENU), (GameConstants.wcMatchNumber, MenuManager.state));
		Make<wcLossMenuListener>().okButtonClicked();
		Assert.Equal(0, GameConstants.wcMatchNumber);

		// The rematch costs 100, so 1200 - 100 = 1100. The winning team goes back to USA and the
		// match level loads.
		wcLooseAlert rematch = Make<wcLooseAlert>();
		EngineHost.Step();
		Assert.EndsWith("Cost: 100 Coins", rematch.descriptionLabel.text);
		rematch.okButtonClicked();
		Assert.Equal((1100, "USA", "Boxing_Match"), (GameConstants.getCoins(), GameConstants.winningTeamName, Application.loadedLevelName));
	}

	[Fact]
	public void CelebrationOpensTheFinalDialogOfItsMode()
	{
		// Opened counts scene objects named after the prefab with "(Clone)". In world cup state
		// only the world cup final dialog opens, and in sudden death state the KO one opens.
		MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
		Make<PlayerCelebrationMenuListener>();
		EngineHost.Step();
		Assert.Equal((true, false), (Opened("SubMenus/wcFinalDialog"), Opened("SubMenus/koFinalDialog")));
		MenuManager.state = MenuManager.MenuState.SUDDEN_DEATH_MENU;
		PlayerCelebrationMenuListener celebration = Make<PlayerCelebrationMenuListener>();
		EngineHost.Step();
		Assert.True(Opened("SubMenus/koFinalDialog"));
		celebration.backButtonClicked();
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void EarnCoinsGrantsNothingWithoutAnAd()
	{
		// A MediationController is put on a UI-tagged object before the screen is made. With no ad
		// having played, asking for the reward video leaves coins at 0.
		new GameObject("UI") { tag = "UI" }.AddComponent<MediationController>();
		EarnCoinsMenuListener earn = Make<EarnCoinsMenuListener>();
		earn.ShowRewardVideo();
		Assert.Equal(0, GameConstants.getCoins());
		earn.backButtonClicked();
		EngineHost.Step();
		Assert.Equal((true, MenuManager.MenuState.MAIN_MENU, true), (Opened("Menus/MainMenu"), MenuManager.state, earn == null));
	}
}
