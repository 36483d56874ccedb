using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for one match. It builds the fight scene, runs the warm-up,
/// then a scripted hand works ActionSwipeListener's punch buttons until the match ends, and the
/// round points and the result are printed.
/// Usage: dotnet run --project example -- [rounds, 3] [player attack 0-90, 10] [seed, 1]
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		GameConstants.totRounds = args.Length > 0 ? int.Parse (args [0]) : 3;
		float attack = args.Length > 1 ? float.Parse (args [1], CultureInfo.InvariantCulture) : 10;
		UnityEngine.Random.InitState (args.Length > 2 ? int.Parse (args [2]) : 1);
		GameConstants.loadAllPlayerGymValues ();
		GameConstants.PLAYER_ATTACK_VALUE = attack;

		LevelManager levelManager = FightScene.Build ();
		EngineHost.Step ();
		EngineHost.RunUntil (() => levelManager.HUD.activeSelf, 30f);
		Console.WriteLine ("[example] LevelManager.startGame reached: round " + levelManager.currentRound + " begins");

		ActionSwipeListener hand = (ActionSwipeListener)UnityEngine.Object.FindObjectOfType (typeof(ActionSwipeListener));
		for (int beat = 0; string.IsNullOrEmpty (levelManager.matchResults) && beat < 2000; beat++)
			Punch (hand, beat % 5);

		for (int i = 0; i < GameConstants.plRoundPoints.Count; i++)
			Console.WriteLine ("[example] round " + (i + 1) + " points: player " + GameConstants.plRoundPoints [i] + ", opponent " + GameConstants.aiRoundPoints [i]);
		Console.WriteLine ("[example] winner: " + levelManager.winner);
		Console.WriteLine ("[example] matchResults: " + levelManager.matchResults);
		Console.WriteLine ("[example] winStatus: " + GameConstants.winStatus);
	}

	/// <summary>
	/// One beat of the hand: a short left drag (jab), an upward right drag (uppercut), a held left
	/// button (guard, then a jab), a short right drag (cross), the guard button.
	/// </summary>
	private static void Punch (ActionSwipeListener hand, int move)
	{
		bool left = move % 2 == 0;
		EngineHost.MoveMouse (left ? 300 : 900, 200);
		if (move == 4) {
			hand.AttackCovered ();
		} else if (left) {
			hand.leftAttackPressed ();
			EngineHost.Run (move == 2 ? 1f : 0.1f);
			EngineHost.MoveMouse (300, 205);
			hand.leftAttackReleased ();
		} else {
			hand.rightAttackPressed ();
			EngineHost.Run (0.1f);
			EngineHost.MoveMouse (900, move == 1 ? 240 : 205);
			hand.rightAttackReleased ();
		}
		EngineHost.Run (0.4f);
	}
}
