/// <summary>
/// The map (continent) and the opponent's country picked on the map and country screens.
/// </summary>
public class LevelSelectionManager
{
	private static string[][] continents = {
		new[] { "USA", "Mexico", "Cuba", "Brazil" },
		new[] { "Russia", "England" },
		new[] { "Japan" },
		new[] { "Ghana" }
	};

	public static LevelSelectionManager instance = new LevelSelectionManager();

	public int selectedMapNumber;
	/// <summary>The opponent's country, kept as ControllerScript.team2, which the fight reads.</summary>
	public string selectedOponentCountry {
		get { return ControllerScript.getTeamNameInt(ControllerScript.team2); }
		set { ControllerScript.team2 = System.Array.IndexOf(ControllerScript.getArrayOfTeams(), value); }
	}

	public string[] teamsForContinent(int map)
	{
		return continents[map];
	}
}
