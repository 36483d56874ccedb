using UnityEngine;

/// <summary>
/// Teams, boxers, the chosen match length and the scene changes. Team names double as flag sprite
/// names and localization keys; index 0 is never picked by the team arrows.
/// </summary>
public static class ControllerScript
{
	private static string[] arrayOfTeams = { "World", "USA", "Mexico", "Cuba", "Russia", "England", "Japan", "Ghana", "Brazil" };
	private static string[] arrayOfPlayerNames = { "Champion", "Jake Stone", "Luis Vargas", "Raul Pena", "Ivan Orlov", "Tom Barker", "Kenji Mori", "Kofi Mensah", "Davi Souza" };

	/// <summary>
	/// The world cup draws slots 0 to 7, slot 0 becoming the player's team; callers put the last
	/// entry, which is outside the draw, in place of the player's team.
	/// </summary>
	public static string[] getArrayOfTopPlayingTeamss = (string[])arrayOfTeams.Clone();

	public static int team1 = 1;
	public static string team1Name = arrayOfTeams[1];
	public static int team2 = 8;
	public static string myPlayerName;
	public static bool sprintEnabled;

	public static string getTeamNameInt(int index)
	{
		return arrayOfTeams[index];
	}

	public static string[] getArrayOfTeams()
	{
		return arrayOfTeams;
	}

	public static string[] getArrayOfPlayerNames()
	{
		return (string[])arrayOfPlayerNames.Clone();
	}

	/// <summary>Match length, 1 to 5; GameConstants.totTime follows it.</summary>
	public static void setGamePlayTimeFactor(int factor)
	{
		PlayerPrefs.SetInt("gamePlayTimeFactor", factor);
		PlayerPrefs.Save();
	}

	public static int getGamePlayTimeFactor()
	{
		return PlayerPrefs.GetInt("gamePlayTimeFactor", 1);
	}

	public static bool isSoundOn()
	{
		return GameConstants.isSoundOn();
	}

	public static void LoadMainMenuScene()
	{
		Application.LoadLevel("MainMenuScene");
	}

	public static void LoadGamePlayScene()
	{
		Application.LoadLevel("Boxing_Match");
	}

	public static void LoadVictoryMenuScene()
	{
		Application.LoadLevel("PlayerCelebrationScene");
	}
}
