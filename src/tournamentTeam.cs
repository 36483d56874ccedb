/// <summary>
/// A world-cup entry: team and boxer names, table points and results.
/// </summary>
public class tournamentTeam
{
	public string name;
	public string PlayerName;
	/// <summary>
	/// Table points: wcRecordMatch adds 3 for a group win and 1 for a draw.
	/// </summary>
	public int pointss;
	public int matchNumber;
	public bool playing;
	public int win;
	public int lose;
	public int draw;
	public bool alreadyPlayedWithHost;

	/// <summary>
	/// Every field is persisted by GameConstants.wcSaveTeams and rebuilt through this constructor
	/// by wcLoadTeams.
	/// </summary>
	public tournamentTeam(string name, string PlayerName, int pointss, int matchNumber, bool playing, int win, int lose, int draw, bool alreadyPlayedWithHost)
	{
		this.name = name;
		this.PlayerName = PlayerName;
		this.pointss = pointss;
		this.matchNumber = matchNumber;
		this.playing = playing;
		this.win = win;
		this.lose = lose;
		this.draw = draw;
		this.alreadyPlayedWithHost = alreadyPlayedWithHost;
	}
}
