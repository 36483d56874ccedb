using UnityEngine;

/// <summary>
/// The football match's state: what is happening, the score and the match clock.
/// </summary>
public class CoreGame : MonoBehaviour {

	public enum InGameState { PLAYING, PREPARE_TO_KICK_OFF, KICK_OFF, START_TIME, BREAK_TIME, GOAL, GOAL_KICK, GOAL_KICK_RUNNING, GOAL_KICK_KICKING, CORNER_CHASING, CORNER_DOING, THROW_IN_CHASING, THROW_IN_DOING }

	public InGameState state = InGameState.START_TIME;
	public int score_local;
	public int score_visiting;
	public GameObject candidateToThrowIn;
	public bool scoredbyvisiting;
	public ScorerTime scorerTime = new ScorerTime();

	public InGameState GetState ()
	{
		return state;
	}

	/// <summary>A keeper is flying while it is in the air above the height it started at.</summary>
	public bool CheckIfGKisFlying (GoalKeeper keeper)
	{
		return keeper.transform.position.y > keeper.origin.y;
	}
}
