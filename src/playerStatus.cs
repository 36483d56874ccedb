using UnityEngine;

/// <summary>
/// The player's life, which is GameConstants.playerLife, and stamina. At 0 life the player is
/// knocked out.
/// </summary>
public class playerStatus : MonoBehaviour {

	public float stamina = 100;
	private bool knockedOut;

	public float life {
		get { return GameConstants.playerLife; }
		set { GameConstants.playerLife = value; }
	}

	void Start ()
	{
		life = 100;
	}

	void Update ()
	{
		if (life <= 0 && !knockedOut) {
			knockedOut = true;
			LevelManager.instance.StartCoroutine(LevelManager.instance.KO("player"));
		}
	}
}
