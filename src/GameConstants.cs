/*
 * Static fields hold the live match (lives, round points, result) and the default gym and rival
 * stats. The methods move profile, coins, unlocks and tournament progress between these fields and
 * PlayerPrefs keys. Load methods copy stored values into the fields and save methods write them
 * back, so a field changed in memory persists only after its save method runs. wcRecordMatch turns
 * a finished world-cup fight into table results or a knock-out winner, then stores the whole
 * tournament.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's shared state. Coins, profile, team, gym stats, outfit, unlocks and tournament
/// progress are kept in PlayerPrefs; the match itself is held in memory.
/// </summary>
public class GameConstants
{
	public enum GameMode { TUTORIAL, CLASSIC, SUDDEN_DEATH, WORLDCUP, LEAGUE }
	public enum Winner { PLAYER, AI, DRAW }
	public enum WinStatus { NONE, KO, POINTS, TIMEOUT }

	public static GameMode mode = GameMode.CLASSIC;
	public static Winner winner;
	public static WinStatus winStatus = WinStatus.NONE;

	// Gym stats, multiples of 10 from 10 to 90.
	public static float PLAYER_SPEED_VALUE = 10;
	public static float PLAYER_DEFENCE_VALUE = 10;
	/// <summary>
	/// playerCombat takes PLAYER_ATTACK_VALUE / 10 from the opponent's life per landed punch, so at
	/// 10 it takes 100 landed punches to knock out an opponent from 100 life.
	/// </summary>
	public static float PLAYER_ATTACK_VALUE = 10;
	public static float PLAYER_KICK_VALUE = 10;

	/// <summary>
	/// Rival stats feed the fight. At 40 quickness and 40 defence, playerCombat gives the opponent
	/// a (40 + 40) / 4 = 20 percent dodge chance. At 40 attack against 10 player defence, AiScript
	/// takes 40 / 10 * 100 / 110, about 3.6 life, per unguarded punch.
	/// </summary>
	public static float ENEMY_SPEED_VALUE = 40;
	public static float ENEMY_ATTACK_VALUE = 40;
	public static float ENEMY_DEFENCE_VALUE = 40;
	public static float ENEMY_QUICKNESS_VALUE = 40;
	public static float ENEMY_KICK_VALUE = 40;

	/// <summary>
	/// Both lives are set back to 100 by the Start of playerStatus and AiScript, whose life
	/// properties read and write these fields; at 0 or below, each starts LevelManager.KO.
	/// </summary>
	public static float playerLife = 100;
	public static float enemyLife = 100;
	/// <summary>
	/// Program prints aiRoundPoints at each index of plRoundPoints, so the two lists are read as
	/// one entry per round each.
	/// </summary>
	public static List<float> plRoundPoints = new List<float>();
	public static List<float> aiRoundPoints = new List<float>();
	public static float totalPlayerPoints;
	public static float totalAIPoints;
	public static int totRounds = 3;
	public static int currentRound = 1;
	public static bool canPlay = true;
	public static bool isRoundOver;

	/// <summary>Round length in LevelManager.Clock's half-second ticks: 30 s per step of the game-play time factor.</summary>
	public static int totTime {
		// With the default factor of 1 a round is 60 ticks; a factor of 3 gives 180.
		get { return ControllerScript.getGamePlayTimeFactor() * 60; }
	}

	public static int neededCoins;
	public static string tournamentOppenentTeam;
	public static string OpponentTeamName;
	public static string OpponentPlayerName;

	public static int coinsToWinSuddenDeathMatch = 50;
	public static int coinsToRestartSuddenDeathMatch = 100;
	public static int coinsToWinCup = 1000;
	public static int coinsToLooseCup = 200;
	public static int coinsToRestartwcMatch = 100;

	// Sudden death: matches 1 to 8; the count is one past the last match number.
	public static int suddenDeathMatchNumber = 1;
	public static int suddenDeathTotalMatches = 9;
	public static int isSuddenMatchWinner;

	public static int leaguaeMatchNumber = 1;

	// World cup: group matches played (0 to 3), knock-out rounds played (0 to 2).
	public static int wcMatchNumber;
	public static int wcknockoutMatch;
	public static string winningTeamName = "";
	/// <summary>
	/// The three lists hold tournamentTeam entries; wcSaveTeams casts each element, so any other
	/// type in them throws when the tournament is saved.
	/// </summary>
	public static ArrayList wcPlayingTeams = new ArrayList();
	public static ArrayList wcSFTeams = new ArrayList();
	public static ArrayList wcFinalTeams = new ArrayList();

	public static int getCoins()
	{
		return PlayerPrefs.GetInt("coins", 0);
	}

	public static void updateCoins(int coins)
	{
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.Save();
	}

	public static string getPlayerName()
	{
		return PlayerPrefs.GetString("playerName", string.Empty);
	}

	public static string getPlayerAge()
	{
		return PlayerPrefs.GetString("playerAge", string.Empty);
	}

	public static string getPlayerCountry()
	{
		return PlayerPrefs.GetString("playerCountry", string.Empty);
	}

	public static void loadMySelectedTeam()
	{
		// A stored index outside the team array makes getTeamNameInt throw.
		ControllerScript.team1 = PlayerPrefs.GetInt("team1", 1);
		ControllerScript.team1Name = ControllerScript.getTeamNameInt(ControllerScript.team1);
	}

	public static void saveMySelectedTeam()
	{
		PlayerPrefs.SetInt("team1", ControllerScript.team1);
		PlayerPrefs.Save();
	}

	public static void loadAllPlayerGymValues()
	{
		// The defaults match the field initializers, so a profile with no saved stats loads at 10
		// for each.
		PLAYER_SPEED_VALUE = PlayerPrefs.GetFloat("PLAYER_SPEED_VALUE", 10);
		PLAYER_DEFENCE_VALUE = PlayerPrefs.GetFloat("PLAYER_DEFENCE_VALUE", 10);
		PLAYER_ATTACK_VALUE = PlayerPrefs.GetFloat("PLAYER_ATTACK_VALUE", 10);
		PLAYER_KICK_VALUE = PlayerPrefs.GetFloat("PLAYER_KICK_VALUE", 10);
	}

	public static void setSpeed()
	{
		PlayerPrefs.SetFloat("PLAYER_SPEED_VALUE", PLAYER_SPEED_VALUE);
	}

	public static void setDefence()
	{
		PlayerPrefs.SetFloat("PLAYER_DEFENCE_VALUE", PLAYER_DEFENCE_VALUE);
	}

	public static void setAttack()
	{
		PlayerPrefs.SetFloat("PLAYER_ATTACK_VALUE", PLAYER_ATTACK_VALUE);
	}

	public static void setKick()
	{
		PlayerPrefs.SetFloat("PLAYER_KICK_VALUE", PLAYER_KICK_VALUE);
	}

	public static void savePlayerShirt(int number)
	{
		PlayerPrefs.SetInt("playerShirt", number);
	}

	public static int loadPlayerShirt()
	{
		return PlayerPrefs.GetInt("playerShirt", 1);
	}

	public static void savePlayerShort(int number)
	{
		PlayerPrefs.SetInt("playerShort", number);
	}

	public static int loadPlayerShort()
	{
		return PlayerPrefs.GetInt("playerShort", 1);
	}

	public static bool isItemUnlocked(string item)
	{
		// Only the stored value 1, as written by unlockItem, counts as unlocked.
		return PlayerPrefs.GetInt(item, 0) == 1;
	}

	public static void unlockItem(string item)
	{
		PlayerPrefs.SetInt(item, 1);
		PlayerPrefs.Save();
	}

	public static bool isSoundOn()
	{
		return PlayerPrefs.GetInt("isSoundOn", 1) == 1;
	}

	/// <summary>Ads show unless their removal was bought.</summary>
	public static bool shouldDisplayAds()
	{
		return !isItemUnlocked("RemoveAds");
	}

	public static void recordAMatchWon()
	{
		PlayerPrefs.SetInt("matchesWon", PlayerPrefs.GetInt("matchesWon", 0) + 1);
	}

	public static void saveSuddenDeathTournament()
	{
		PlayerPrefs.SetInt("suddenDeathMatchNumber", suddenDeathMatchNumber);
		PlayerPrefs.SetInt("isSuddenMatchWinner", isSuddenMatchWinner);
		PlayerPrefs.Save();
	}

	public static void SuddenDeathQuitAndResetStaticVariables()
	{
		suddenDeathMatchNumber = 1;
		isSuddenMatchWinner = 0;
		saveSuddenDeathTournament();
	}

	public static void leaguaeQuitAndResetStaticVariables()
	{
		leaguaeMatchNumber = 1;
		PlayerPrefs.SetInt("leaguaeMatchNumber", leaguaeMatchNumber);
	}

	/// <summary>Records the world-cup match that just ended: a group result and its points, or the knock-out winner.</summary>
	public static void wcRecordMatch()
	{
		string opponent = tournamentOppenentTeam;
		// Group stage: only the player's team and the current opponent change. A win gives 3
		// points, a draw gives 1 to both and a loss gives none. The test mine == (winner ==
		// PLAYER) picks the winner for either side: with winner AI, the opponent's row has mine
		// false, which equals false, so it gets the win.
		if (wcMatchNumber < 3) {
			foreach (tournamentTeam team in wcPlayingTeams) {
				bool mine = team.name == ControllerScript.team1Name;
				if (!mine && team.name != opponent)
					continue;
				if (winner == Winner.DRAW) {
					team.draw++;
					team.pointss += 1;
				} else if (mine == (winner == Winner.PLAYER)) {
					team.win++;
					team.pointss += 3;
				} else {
					team.lose++;
				}
			}
			wcMatchNumber++;
		} else {
			// In the knock-out stage any result but a player win, a DRAW included, names the
			// opponent as winner.
			winningTeamName = winner == Winner.PLAYER ? ControllerScript.team1Name : opponent;
			wcknockoutMatch++;
			wcSaveWinningTeam();
		}
		// Both branches end by saving the whole tournament, so
		// wcLoadtournamentStaticVariablesValue reads back the updated counters and tables.
		wcSavetournamentStaticVariablesValue();
	}

	public static void wcSavetournamentStaticVariablesValue()
	{
		PlayerPrefs.SetInt("wcMatchNumber", wcMatchNumber);
		PlayerPrefs.SetInt("wcknockoutMatch", wcknockoutMatch);
		wcSaveTeams("wcPlayingTeams", wcPlayingTeams);
		wcSaveTeams("wcSFTeams", wcSFTeams);
		wcSaveTeams("wcFinalTeams", wcFinalTeams);
		PlayerPrefs.Save();
	}

	public static void wcLoadtournamentStaticVariablesValue()
	{
		wcMatchNumber = PlayerPrefs.GetInt("wcMatchNumber", 0);
		wcknockoutMatch = PlayerPrefs.GetInt("wcknockoutMatch", 0);
		wcPlayingTeams = wcLoadTeams("wcPlayingTeams");
		wcSFTeams = wcLoadTeams("wcSFTeams");
		wcFinalTeams = wcLoadTeams("wcFinalTeams");
	}

	private static void wcSaveTeams(string key, ArrayList teams)
	{
		// Keys join the list key, the index and the field name; for example, the first playing
		// team's name goes under wcPlayingTeams0name. The count stored under the bare key tells
		// wcLoadTeams how many entries to read.
		PlayerPrefs.SetInt(key, teams.Count);
		for (int i = 0; i < teams.Count; i++) {
			tournamentTeam t = (tournamentTeam)teams[i];
			string k = key + i;
			PlayerPrefs.SetString(k + "name", t.name);
			PlayerPrefs.SetString(k + "PlayerName", t.PlayerName);
			PlayerPrefs.SetInt(k + "pointss", t.pointss);
			PlayerPrefs.SetInt(k + "matchNumber", t.matchNumber);
			PlayerPrefs.SetInt(k + "playing", t.playing ? 1 : 0);
			PlayerPrefs.SetInt(k + "win", t.win);
			PlayerPrefs.SetInt(k + "lose", t.lose);
			PlayerPrefs.SetInt(k + "draw", t.draw);
			PlayerPrefs.SetInt(k + "alreadyPlayedWithHost", t.alreadyPlayedWithHost ? 1 : 0);
		}
	}

	private static ArrayList wcLoadTeams(string key)
	{
		ArrayList teams = new ArrayList();
		// A missing count gives 0 and an empty list; missing fields fall back to PlayerPrefs'
		// defaults.
		for (int i = 0; i < PlayerPrefs.GetInt(key, 0); i++) {
			string k = key + i;
			// The arguments follow the tournamentTeam constructor's order, covering the same
			// fields wcSaveTeams writes.
			teams.Add(new tournamentTeam(PlayerPrefs.GetString(k + "name"), PlayerPrefs.GetString(k + "PlayerName"),
				PlayerPrefs.GetInt(k + "pointss"), PlayerPrefs.GetInt(k + "matchNumber"), PlayerPrefs.GetInt(k + "playing") == 1,
				PlayerPrefs.GetInt(k + "win"), PlayerPrefs.GetInt(k + "lose"), PlayerPrefs.GetInt(k + "draw"),
				PlayerPrefs.GetInt(k + "alreadyPlayedWithHost") == 1));
		}
		return teams;
	}

	public static void wcSaveWinningTeam()
	{
		PlayerPrefs.SetString("winningTeamName", winningTeamName);
	}

	public static void wcLoadWinningTeam()
	{
		winningTeamName = PlayerPrefs.GetString("winningTeamName", "");
	}

	public static void wcQuitAndResetStaticVariables()
	{
		// Clears memory first, then overwrites the stored winner, counters and team lists with the
		// empty state.
		wcMatchNumber = 0;
		wcknockoutMatch = 0;
		winningTeamName = "";
		wcPlayingTeams = new ArrayList();
		wcSFTeams = new ArrayList();
		wcFinalTeams = new ArrayList();
		wcSaveWinningTeam();
		wcSavetournamentStaticVariablesValue();
	}
}
