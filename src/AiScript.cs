using UnityEngine;

/// <summary>
/// The opponent: plays the animation of its state and, while idle, punches every 1.5 to 3
/// seconds. Its life is GameConstants.enemyLife; at 0 it is knocked out.
/// </summary>
public class AiScript : MonoBehaviour {

	public enum enemyState { idle, WARM_UP, ROUND_BREAK }
	public static enemyState enemyCurrentState = enemyState.idle;

	private static string[] punches = { "jab", "cross", "uppercutleft", "uppercutright" };

	public float stamina = 100;
	private bool canAttack = true;
	private bool knockedOut;
	private float nextAttack = 2f;
	private AiAnimation aiAnimation;

	public float life {
		get { return GameConstants.enemyLife; }
		set { GameConstants.enemyLife = value; }
	}

	void Start ()
	{
		aiAnimation = GetComponent<AiAnimation>();
		life = 100;
	}

	public void disableAttack ()
	{
		canAttack = false;
	}

	void Update ()
	{
		if (life <= 0 && !knockedOut) {
			knockedOut = true;
			aiAnimation.Dead();
			aiAnimation.playDeathAnimation();
			LevelManager.instance.StartCoroutine(LevelManager.instance.KO("enemy"));
		}
		if (knockedOut)
			return;
		if (enemyCurrentState == enemyState.WARM_UP) {
			aiAnimation.playWarmUpAnimation();
		} else if (enemyCurrentState == enemyState.ROUND_BREAK) {
			aiAnimation.playRoundBreakAnimation();
		} else {
			aiAnimation.playNonCombatAnimations();
			nextAttack -= Time.deltaTime;
			if (canAttack && nextAttack <= 0 && GameConstants.playerLife > 0) {
				Attack();
				nextAttack = Random.Range(1.5f, 3f);
			}
		}
	}

	/// <summary>
	/// A guard (a held punch button or the "cubrirse" clip) blocks the punch; else the player loses
	/// attack / 10 life, less by the share that the player's defence takes of 100 + defence.
	/// </summary>
	void Attack ()
	{
		string type = punches[Random.Range(0, punches.Length)];
		aiAnimation.Hit(type);
		LevelManager.instance.AddHit("enemy");
		ActionSwipeListener hand = FindObjectOfType(typeof(ActionSwipeListener)) as ActionSwipeListener;
		bool guarded = (hand != null && (hand.leftShield || hand.rightShield))
			|| GameObject.FindGameObjectWithTag("MyPlayer").GetComponent<Animation>().IsPlaying("cubrirse");
		if (!guarded) {
			GameConstants.playerLife -= GameConstants.ENEMY_ATTACK_VALUE / 10 * 100 / (100 + GameConstants.PLAYER_DEFENCE_VALUE);
			LevelManager.instance.AddSuccessfulHit("enemy");
		}
	}
}
