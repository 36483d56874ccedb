/// <summary>
/// The knock-out tournament's round: match numbers run from 0 (quarter-final) to 2 (final).
/// </summary>
public class GameModeManager
{
	public enum GameMode { QUARTERFINAL, SEMIFINAL, FINAL }

	private static string[] matchTitles = { "Quarter Final", "Semi Final", "Final" };

	public static GameMode mode = GameMode.QUARTERFINAL;
	public static int tournamentMatchNumber;
	public static int tournamentTotalMatches = matchTitles.Length;

	public static string tournamentMatchTitle(int matchNumber)
	{
		return matchTitles[matchNumber];
	}
}
