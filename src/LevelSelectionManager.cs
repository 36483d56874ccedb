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
	public string selectedOponentCountry;

	public string[] teamsForContinent(int map)
	{
		return continents[map];
	}
}
