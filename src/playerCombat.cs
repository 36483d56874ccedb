using UnityEngine;

/// <summary>
/// The player's punches and guard. A punch is counted, then the opponent dodges it or takes it.
/// </summary>
public class playerCombat : MonoBehaviour {

	public enum playerState { idle, WARM_UP, ROUND_BREAK }
	public static playerState playerCurrentState = playerState.idle;

	/// <summary>The player may punch only while idle: not in the warm-up or a round break.</summary>
	public bool canAct {
		get { return playerCurrentState == playerState.idle; }
	}

	/// <summary>
	/// Plays the clip named by type; "cubrirse" is the guard and lands nothing. The opponent dodges a
	/// punch with a chance of (quickness + defence) / 4 percent, else loses attack / 10 life.
	/// </summary>
	public void CallAttack (string type)
	{
		GetComponent<Animation>().CrossFade(type, 0.1f);
		if (type == "cubrirse")
			return;
		LevelManager.instance.AddHit("player");
		AiAnimation opponent = GameObject.FindGameObjectWithTag("OponentTeam").GetComponent<AiAnimation>();
		bool dodged = Random.Range(0f, 100f) < (GameConstants.ENEMY_QUICKNESS_VALUE + GameConstants.ENEMY_DEFENCE_VALUE) / 4;
		if (dodged) {
			opponent.Block(type);
		} else {
			opponent.Impact(type);
			opponent.GetComponent<AiScript>().life -= GameConstants.PLAYER_ATTACK_VALUE / 10;
			LevelManager.instance.AddSuccessfulHit("player");
		}
		LevelManager.instance.cameraSlowMotionEffectForEvent(type, dodged, true);
	}
}
