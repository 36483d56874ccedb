/*
 * Plays boxing matches built by FightScene.Build in simulated time and checks the warm-up,
 * punches, guarding, round scoring and results. StartFight runs until the HUD shows, which ends
 * the warm-up, allowing up to 30 s. StartTutorial sets tutorial mode before building and steps two
 * frames. Punches come from Drag, which presses a punch button, moves the mouse and releases it.
 * EngineHost.Run then lets animations and the AI act. Results are read from the static hit
 * counters and GameConstants, which GameTest resets before each test.
 */
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
	private LevelManager StartFight()
	{
		LevelManager levelManager = FightScene.Build();
		EngineHost.Step();
		// RunUntil reports whether the condition came true within the time given, so a warm-up
		// that never ends fails here.
		Assert.True(EngineHost.RunUntil(() => levelManager.HUD.activeSelf, 30f));
		return levelManager;
	}

	private LevelManager StartTutorial()
	{
		GameConstants.mode = GameConstants.GameMode.TUTORIAL;
		LevelManager levelManager = FightScene.Build();
		EngineHost.Step(2);
		return levelManager;
	}

	[Fact]
	public void WarmUpLeadsIntoRoundOne()
	{
		// Without a start press, the warm-up is still running at 12 s and the enemy-focus shot has
		// been logged. By 22 s the HUD is up and round 1 has begun.
		LevelManager levelManager = FightScene.Build();
		EngineHost.Run(12f);
		Assert.Contains("focusEnemyPlayer", EngineHost.log);
		Assert.False(levelManager.HUD.activeSelf);
		Assert.Equal(playerCombat.playerState.WARM_UP, playerCombat.playerCurrentState);
		EngineHost.Run(10f);
		Assert.True(levelManager.HUD.activeSelf);
		Assert.Equal(AiScript.enemyState.idle, AiScript.enemyCurrentState);
		Assert.Equal(1, levelManager.currentRound);
		Assert.True(levelManager.currentSecond < GameConstants.totTime);
	}

	[Fact]
	public void TheStartButtonCutsTheWarmUpShort()
	{
		LevelManager levelManager = FightScene.Build();
		EngineHost.Run(10f);
		// Pressing start at 10 s skips the enemy-focus shot entirely. By 20 s the HUD and player
		// are shown and the camera is playing.
		Find<WarmUpPlayersMenuManager>().startMatchButtonClicked();
		EngineHost.Run(10f);
		Assert.DoesNotContain("focusEnemyPlayer", EngineHost.log);
		Assert.Equal((true, true, LevelManager.GameCameraState.PLAYING), (levelManager.HUD.activeSelf, levelManager.player.activeSelf, LevelManager.cameraState));
	}

	[Fact]
	public void StrongPunchesKnockTheOpponentOut()
	{
		LevelManager levelManager = StartFight();
		// Attack 90 against zero quickness and defence makes punches land. The loop alternates
		// hands every 0.5 s and stops once enemy life reaches 0, or after 40 punches.
		GameConstants.PLAYER_ATTACK_VALUE = 90;
		GameConstants.ENEMY_QUICKNESS_VALUE = GameConstants.ENEMY_DEFENCE_VALUE = 0;
		ActionSwipeListener hand = Find<ActionSwipeListener>();
		for (int i = 0; i < 40 && GameConstants.enemyLife > 0; i++) {
			Drag(hand, i % 2 == 0, 0);
			EngineHost.Run(0.5f);
		}
		Assert.True(EngineHost.RunUntil(() => levelManager.matchResults != null, 3f));
		Assert.Equal(("Player", "you win by knockout.", GameConstants.WinStatus.KO), (levelManager.winner, levelManager.matchResults, GameConstants.winStatus));
		Assert.False(levelManager.enemy.GetComponent<AiAnimation>().enabled);
		// Exactly 12 landed punches are expected to knock out 100 life with this setup.
		Assert.Equal(12, LevelManager.playerSuccessfulHits);
	}

	[Fact]
	public void UnguardedPlayerLosesOnPointsAfterTwoRounds()
	{
		GameConstants.totRounds = 2;
		GameConstants.ENEMY_ATTACK_VALUE = 20;
		LevelManager levelManager = StartFight();
		// One entry is added to the round points per finished round, so waiting for count 1 and
		// then count 2 splits the AI's hits by round.
		Assert.True(EngineHost.RunUntil(() => GameConstants.aiRoundPoints.Count == 1, 60f));
		int firstRoundHits = LevelManager.enemySuccessfulHits;
		Assert.True(EngineHost.RunUntil(() => GameConstants.aiRoundPoints.Count == 2, 60f));
		// The AI's second-round points are enemy life divided by 20, plus half the hits landed
		// that round rounded down. For example, 80 life and 9 hits give 4 + 4 = 8.
		Assert.Equal(GameConstants.enemyLife / 20 + (LevelManager.enemySuccessfulHits - firstRoundHits) / 2, GameConstants.aiRoundPoints[1]);
		Assert.True(EngineHost.RunUntil(() => levelManager.matchResults != null, 30f));
		// After the second round the round counter has moved on to 3, and both sides have two
		// entries.
		Assert.Equal((2, 3), (GameConstants.plRoundPoints.Count, levelManager.currentRound));
		Assert.True(GameConstants.aiRoundPoints[1] > GameConstants.plRoundPoints[1]);
		Assert.Equal(("you loose by points", GameConstants.Winner.AI, GameConstants.WinStatus.TIMEOUT), (levelManager.matchResults, GameConstants.winner, GameConstants.winStatus));
		Assert.True(LevelManager.enemySuccessfulHits > 10);
	}

	[Fact]
	public void WinAndLossButtonsEndTheMatchByKnockOut()
	{
		foreach ((string button, string winner) in new[] { ("Win", "Player"), ("Loss", "PC AI") }) {
			// Both lives are set back to 100 at the start of each pass, because the two passes
			// share one test's state.
			GameConstants.playerLife = GameConstants.enemyLife = 100;
			LevelManager levelManager = StartFight();
			EngineHost.ClickButton(button);
			Assert.True(EngineHost.RunUntil(() => levelManager.matchResults != null, 2f));
			Assert.Equal((winner, GameConstants.WinStatus.KO), (levelManager.winner, GameConstants.winStatus));
		}
	}

	[Fact]
	public void TutorialOpponentNeverHitsAndTakesNoDamage()
	{
		// In tutorial mode the hand object is the tutorial menu. Six alternating punches all land,
		// the opponent throws none and neither life drops. The log records that the cross message
		// reached TutorialMenu with no receiver.
		LevelManager levelManager = StartTutorial();
		ActionSwipeListener hand = Find<ActionSwipeListener>();
		Assert.Equal("TutorialMenu", hand.name);
		for (int i = 0; i < 6; i++) {
			Drag(hand, i % 2 == 0, 0);
			EngineHost.Run(1f);
		}
		Assert.Equal((6, 6, 0), (LevelManager.playerTotalHits, LevelManager.playerSuccessfulHits, LevelManager.enemyTotalHits));
		Assert.Equal((100f, 100f), (GameConstants.playerLife, GameConstants.enemyLife));
		Assert.Contains("SendMessage crossPerformed has no receiver on TutorialMenu!", EngineHost.log);
	}

	[Fact]
	public void DragPicksThePunchAndBusyOrIdleFightersDropIt()
	{
		LevelManager levelManager = StartTutorial();
		ActionSwipeListener hand = Find<ActionSwipeListener>();
		Animation clips = levelManager.player.GetComponent<Animation>();
		// Rise is the mouse's move in y between press and release. On the left, 11 gives an
		// uppercut and 10 a jab, so the switch lies between them. On the right, 11 gives an
		// uppercut and -20 a cross. Each case ends with a flat drag of the other hand and 0.5 s of
		// running.
		foreach ((bool left, float rise, string punch) in new[] { (true, 11f, "uppercutleft"), (true, 10f, "jab"), (false, 11f, "uppercutright"), (false, -20f, "cross") }) {
			Drag(hand, left, rise);
			Assert.True(clips.IsPlaying(punch), punch);
			Drag(hand, !left, 0);
			EngineHost.Run(0.5f);
		}
		Assert.Equal(4, LevelManager.playerTotalHits);
		// During a round break a drag is dropped, so the total stays at 4.
		playerCombat.playerCurrentState = playerCombat.playerState.ROUND_BREAK;
		Drag(hand, true, 0);
		Assert.Equal(4, LevelManager.playerTotalHits);
	}

	[Fact]
	public void AHeldGuardBlocksTheOpponentsPunches()
	{
		LevelManager levelManager = StartFight();
		ActionSwipeListener hand = Find<ActionSwipeListener>();
		// The left button is held without release for 10 s. The enemy throws more than two punches
		// and none land. After release, hits get through, and the per-round count equals the match
		// total.
		hand.leftAttackPressed();
		EngineHost.Run(10f);
		Assert.True(LevelManager.enemyTotalHits > 2);
		Assert.Equal((0, 100f), (LevelManager.enemySuccessfulHits, GameConstants.playerLife));
		hand.leftAttackReleased();
		EngineHost.Run(5f);
		Assert.True(GameConstants.playerLife < 100f);
		Assert.Equal(LevelManager.enemySuccessfulHits, levelManager.aiSuccessHitsPerRound);
	}

	[Fact]
	public void HudShowsTeamsPausesAndRunsItsButtons()
	{
		AdConstants.currentState = AdConstants.States.None;
		// Team2Name is a label on a HudScript, and it shows team 8, Brazil. Clicking PauseButton
		// sets the ad state to OnPause and opens the pause menu.
		HudScript team = Make<HudScript>(typeof(UILabel));
		team.name = "Team2Name";
		HudScript pause = Make<HudScript>();
		pause.name = "PauseButton";
		new GameObject("UI") { tag = "UI" }.AddComponent<AdManager>();
		HudButtonListener hud = Make<HudButtonListener>();
		EngineHost.Step();
		Assert.Equal("Brazil", team.GetComponent<UILabel>().text);
		pause.SendMessage("OnClick");
		Assert.Equal((AdConstants.States.OnPause, true), (AdConstants.currentState, Opened("SubMenus/PauseMenu")));

		// Drain and refill rates differ. After 1 s held the slider is near 0.7, and after 1 s
		// released it has gained only 0.2, to about 0.9.
		hud.sprintButtonPressed();
		EngineHost.Run(1f);
		Assert.True(ControllerScript.sprintEnabled);
		Assert.InRange(hud.sprintSlider.value, 0.69f, 0.71f);
		hud.sprintButtonReleased();
		EngineHost.Run(1f);
		Assert.False(ControllerScript.sprintEnabled);
		Assert.InRange(hud.sprintSlider.value, 0.89f, 0.91f);

		// Pressing and then releasing kick leaves its pressed flag cleared and its ended flag set,
		// while pass stays pressed.
		hud.passButtonPressed();
		hud.kickButtonPressed();
		hud.kickButtonReleased();
		Assert.Equal((true, false, true), (hud.sphere.pressiPhonePassButton, hud.sphere.pressiPhoneShootButton, hud.sphere.pressiPhoneShootButtonEnded));

		// The notification lasts 0.5 s, so it is hidden at 0.6 s. The replay button shown at the
		// same time is still up then, and gone after 6.5 s more, 7.1 s in all.
		hud.showNotificationLabelForText("Round 2", 0.5f);
		Assert.Equal((true, "Round 2"), (hud.notificationLabel.gameObject.activeSelf, hud.notificationLabel.text));
		hud.showReplayButton();
		EngineHost.Run(0.6f);
		Assert.Equal((false, true), (hud.notificationLabel.gameObject.activeSelf, hud.kamcordReplayButton.gameObject.activeSelf));
		EngineHost.Run(6.5f);
		Assert.False(hud.kamcordReplayButton.gameObject.activeSelf);
	}
}
