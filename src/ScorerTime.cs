/// <summary>
/// The football match clock, in seconds.
/// </summary>
public class ScorerTime
{
	public float timeMatch;
}
