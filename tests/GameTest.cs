using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh engine and the game's statics back at their start values.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		EngineHost.Reset();
		EngineHost.echo = false;
		GameConstants.mode = GameConstants.GameMode.CLASSIC;
		GameConstants.winner = GameConstants.Winner.PLAYER;
		GameConstants.plRoundPoints.Clear();
		GameConstants.aiRoundPoints.Clear();
		GameConstants.playerLife = GameConstants.enemyLife = 100;
		GameConstants.ENEMY_ATTACK_VALUE = GameConstants.ENEMY_DEFENCE_VALUE = GameConstants.ENEMY_QUICKNESS_VALUE = 40;
		GameConstants.totRounds = 3;
		LevelManager.playerTotalHits = LevelManager.playerSuccessfulHits = LevelManager.enemyTotalHits = LevelManager.enemySuccessfulHits = 0;
		GameConstants.suddenDeathMatchNumber = 1;
		GameConstants.loadAllPlayerGymValues();
		GameConstants.wcQuitAndResetStaticVariables();
		ControllerScript.team1 = 1;
		ControllerScript.team1Name = ControllerScript.getTeamNameInt(1);
		ControllerScript.team2 = 8;
		ControllerScript.getArrayOfTopPlayingTeamss = (string[])ControllerScript.getArrayOfTeams().Clone();
		MenuManager.state = MenuManager.MenuState.MAIN;
		MenuManager.subState = MenuManager.GameState.NONE;
		foreach (System.Type dialog in new[] { typeof(AlertDialogManager), typeof(InsufficientAmountDialogListener) })
			dialog.GetField("AlertDialogConfirmButtonClicked", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>A scene object holding T, its fields filled with new objects, Awake run.</summary>
	protected static T Make<T>(params System.Type[] alongside) where T : Component, new()
	{
		return EngineHost.Create<T>(typeof(T).Name, alongside);
	}

	/// <summary>The first active T in the scene.</summary>
	protected static T Find<T>() where T : Component
	{
		return (T)Object.FindObjectOfType(typeof(T));
	}

	/// <summary>Whether an instance of the Resources prefab at that path is in the scene.</summary>
	protected static bool Opened(string path)
	{
		return Instances(path) > 0;
	}

	/// <summary>How many instances of the Resources prefab at that path are in the scene.</summary>
	protected static int Instances(string path)
	{
		string name = path.Substring(path.LastIndexOf('/') + 1) + "(Clone)";
		return System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.name == name).Length;
	}

	/// <summary>The header bar with its coin label, which several screens update.</summary>
	protected static UILabel Header()
	{
		HeaderMenuListener header = Make<HeaderMenuListener>();
		header.gameObject.tag = "Header";
		return header.coinsLabel;
	}

	/// <summary>The scripted hand: press a punch button at y, let it go at y + rise.</summary>
	protected static void Drag(ActionSwipeListener hand, bool left, float rise)
	{
		EngineHost.MoveMouse(300, 200);
		if (left) hand.leftAttackPressed(); else hand.rightAttackPressed();
		EngineHost.MoveMouse(300, 200 + rise);
		if (left) hand.leftAttackReleased(); else hand.rightAttackReleased();
	}
}
