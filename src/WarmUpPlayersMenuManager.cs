/*
 * Runs the pre-match intro. Start fills in names and flags, shows only the player, and schedules
 * focusEnemyPlayer after 11 seconds. That method switches to the opponent and schedules startGame
 * 7 seconds later. startGame shows both fighters and the fight label, sets play state, and after 2
 * seconds DestroySelf tells the level manager to begin and removes the intro. The start button
 * skips the waits.
 */
using UnityEngine;

public class WarmUpPlayersMenuManager : MonoBehaviour {

	public UILabel OwnPlayerName;
	public UILabel OpponentName;
	public UISprite OwnPlayerFlag;
	public UISprite OpponentFlag;
	public GameObject OwnPlayerContainer;
	public GameObject OpponentContainer;
    public GameObject fightLabel;
    public GameObject startButton;

	private GameObject ownPlayer;
	private GameObject enemyPlayer;
	void Awake()
	{
        fightLabel.SetActive(false);
		if(ControllerScript.isSoundOn())
			GetComponent<AudioSource>().Play();
        LevelManager.cameraState = LevelManager.GameCameraState.PLAYING;
	}
	// Use this for initialization
	void Start () {
		OwnPlayerName.text = GameConstants.getPlayerName();
		OpponentName.text = ControllerScript.getTeamNameInt(ControllerScript.team2);
		// The opponent's name is used as its localization key, and the language reload translates
		// it.
		OpponentName.GetComponent<UILocalize>().key = OpponentName.text;
		Localization.LoadAndSelect(Localization.language);
        OwnPlayerFlag.spriteName = ControllerScript.team1Name;
        OpponentFlag.spriteName = ControllerScript.getTeamNameInt(ControllerScript.team2);
		ownPlayer = GameObject.FindGameObjectWithTag("MyPlayer");
		enemyPlayer = GameObject.FindGameObjectWithTag("OponentTeam");
		enemyPlayer.SetActive(false);
		OpponentContainer.SetActive(false);
		// Invoke finds the method by its string name, so renaming focusEnemyPlayer breaks this
		// schedule.
		Invoke("focusEnemyPlayer",11f);
	}

	void focusEnemyPlayer()
	{
		Debug.Log ("focusEnemyPlayer");
		OpponentContainer.SetActive(true);
		OwnPlayerContainer.SetActive(false);
		enemyPlayer.SetActive(true);
		ownPlayer.SetActive(false);
        LevelManager.cameraState = LevelManager.GameCameraState.ENEMY_FOCUS;
		Invoke ("startGame",7f);
	}

	/// <summary>
	/// Also called by the start button, which first cancels the scheduled Invoke calls.
	/// </summary>
	void startGame()
	{
		OpponentContainer.SetActive(false);
		OwnPlayerContainer.SetActive(false);
		ownPlayer.SetActive(true);
		enemyPlayer.SetActive(true);
        fightLabel.SetActive(true);
        iTween.ScaleFrom(fightLabel, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 1));
        startButton.SetActive(false);
        LevelManager.cameraState = LevelManager.GameCameraState.PLAYING;
		// Puts the static combat state to idle so the player can act once the intro ends.
		playerCombat.playerCurrentState = playerCombat.playerState.idle;
		Invoke ("DestroySelf",2f);
	}

	void DestroySelf()
	{
		// SendMessage calls startGame on the object tagged LevelManager, which must exist or
		// FindGameObjectWithTag returns null.
		GameObject.FindGameObjectWithTag ("LevelManager").SendMessage ("startGame");
		Destroy(gameObject.transform.root.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
		
	}

    public void startMatchButtonClicked()
    {
        // CancelInvoke with no arguments stops both pending timers on this component. The
        // DestroySelf call that startGame schedules next is not affected, so the intro still
        // closes after 2 seconds.
        CancelInvoke();
        startGame();
    }


}
