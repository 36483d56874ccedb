/// <summary>
/// Goals of the last match, for the match-end screen.
/// </summary>
public class GameStatsScript
{
	public static int ownTeamGoals;
	public static int otherTeamGoals;
}
