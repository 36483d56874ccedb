/*
 * Runs a boxing match as a scene-wide singleton: Start shows a tutorial or warm-up menu, and
 * startGame records the starting poses, clears stats and begins round one. Each round,
 * StartNewRound starts a repeating Clock that counts currentSecond down; when Update sees zero it
 * runs TimeOutRound, which scores the round into GameConstants lists and then starts another round
 * or calls EndGame. KO ends the match at once. EndGame averages the round scores, picks the winner
 * and sets GameConstants.winner and winStatus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	
		/// <summary>
		/// Camera phases shared through the static cameraState; startGame sets PLAYING and roundUp
		/// sets ROUND_BREAK.
		/// </summary>
		public enum GameCameraState : int
		{
				PLAYING,
				OPPONENT_RECIEVING_UPPER_CUT_RIGHT,
				OPPONENT_RECIEVING_UPPER_CUT_LEFT,
				ENEMY_DEATH,
				OWN_DEATH,
				ENEMY_FOCUS,
				OWN_FOCUS,
				ROUND_BREAK
		}
		;
		public static GameCameraState cameraState = GameCameraState.PLAYING;
		
		public GameObject player;
		public GameObject enemy;
		public int currentRound = 1;
		/// <summary>
		/// Overwritten by startGame from GameConstants.totRounds, or with 30 in sudden death mode.
		/// </summary>
		public static int roundsPerGame = 1;
		public static int secondsPerRound = 15;
		public int frameCount;
		public GameObject HUD;
		private GameObject enemyPlayer;
		private GameObject blood;
		
		
		
		public AudioClip BellAudio;
		public AudioClip PeopleAudio;
		public AudioClip ApplauseAudio;

		private GameConstants GameConstants;
		/// <summary>
		/// Drops by one on each Clock call while play is allowed; reaching zero ends the round.
		/// </summary>
		public int currentSecond;
		/// <summary>
		/// Set by the first KO call so that later KO calls do nothing.
		/// </summary>
		private bool gameFinished;

		/// <summary>
		/// Captured in startGame and copied back by ResetPlayer and ResetEnemy between rounds.
		/// </summary>
		private Vector3 playerInitPosition;
		private Quaternion playerInitRotation;
		private Vector3 enemyInitPosition;
		private Quaternion enemyInitRotation;
		
		//Stats
		public static int playerSuccessfulHits = 0;
		/// <summary>
		/// Match-wide totals, cleared in startGame; EndGame turns them into effectivity
		/// percentages.
		/// </summary>
		public static int playerTotalHits = 0;
		public static int playerEffectivity = 0;
		public static int enemySuccessfulHits = 0;
		public static int enemyTotalHits = 0;
		public static int enemyEffectivity = 0;
		
		/// <summary>
		/// Per-round counters, cleared by startGame and again at the start of every round by
		/// StartNewRound.
		/// </summary>
		public int plTotalHitsPerRound = 0;
		public int plSuccessHitsPerRound = 0;
		public int plEffectivityPerRound = 0;
		
		public int aiTotalHitsPerRound = 0;
		public int aiSuccessHitsPerRound = 0;
		public int aiEffectivityPerRound = 0;
		
		public string winner;
		public string matchResults;
		
		public static bool isKnockOut;
		
		/// <summary>
		/// Summed and averaged only in EndGame; TimeOutRound declares locals of the same names,
		/// which hide these fields.
		/// </summary>
		private float playerPoints = 0;
		private float aiPoints = 0;
		
		//Singleton definition
		private static LevelManager lInstance = null;
		
		
		/// <summary>
		/// Holds the first LevelManager to wake; Awake destroys the GameObject of any later one.
		/// </summary>
		public static LevelManager instance {
				get {
						return lInstance;
				}
		}
		
		public void Awake ()
		{
				if (lInstance == null) {
						lInstance = this;
				} else {
						Debug.Log("DESTROY");
						Destroy (gameObject);						
				}
		}


		void Start ()
		{
				HUD.SetActive(false);
				currentSecond = GameConstants.totTime;
				// Tutorial mode stops the opponent's attacks and zeroes the quickness, attack and
				// defence values in GameConstants; other modes put both fighters in WARM_UP behind
				// the warm-up menu.
				if  (GameConstants.mode == GameConstants.GameMode.TUTORIAL)
				{					
					enemyPlayer = GameObject.FindGameObjectWithTag("OponentTeam");
					enemyPlayer.SendMessage("disableAttack");
					Instantiate (Resources.Load ("Menus/TutorialMenu"));
					playerCombat.playerCurrentState = playerCombat.playerState.idle;
					AiScript.enemyCurrentState = AiScript.enemyState.idle;

					GameConstants.ENEMY_QUICKNESS_VALUE = 0;
					GameConstants.PLAYER_ATTACK_VALUE = 0;
					GameConstants.ENEMY_DEFENCE_VALUE = 0;
				}
				else
				{
					playerCombat.playerCurrentState = playerCombat.playerState.WARM_UP;
					AiScript.enemyCurrentState = AiScript.enemyState.WARM_UP;
					Instantiate (Resources.Load ("Menus/WarmUpPlayersMenu"));
				}

		}

		public void startGame ()
		{
				cameraState = GameCameraState.PLAYING;
				playerCombat.playerCurrentState = playerCombat.playerState.idle;
				AiScript.enemyCurrentState = AiScript.enemyState.idle;
				
				GameConstants.winStatus = GameConstants.WinStatus.NONE;
				
				HUD.SetActive(true);

				roundsPerGame = GameConstants.totRounds;
				if(GameConstants.mode == GameConstants.GameMode.SUDDEN_DEATH)
				{
					roundsPerGame = 30;
				}
				
				secondsPerRound = GameConstants.totTime;
				
				plTotalHitsPerRound = 0;
				plSuccessHitsPerRound = 0;
				plEffectivityPerRound = 0;
				
				aiTotalHitsPerRound = 0;
				aiSuccessHitsPerRound = 0;
				aiEffectivityPerRound = 0;
				
				currentSecond = GameConstants.totTime;
				
				if (player == null)
						print ("WARNING! You must set the Player GameObject for this script in the Inspector View.");
				
				if (enemy == null)
						print ("WARNING! You must set the Enemy GameObject for this script in the Inspector View.");
				
				
				// These poses must be captured before any round ends, because ResetPlayer and
				// ResetEnemy copy them back.
				playerInitPosition = player.transform.position;
				playerInitRotation = player.transform.rotation;
				
				enemyInitPosition = enemy.transform.position;
				enemyInitRotation = enemy.transform.rotation;
				
				//Reset Stats
				playerSuccessfulHits = 0;
				playerTotalHits = 0;
				enemySuccessfulHits = 0;
				enemyTotalHits = 0;
				
				winner = string.Empty;		
				isKnockOut = false;	
				
				StartCoroutine(StartNewRound());				
				
				
		}
		
		
		void Update ()
		{
				
				frameCount++;
				
				// TimeOutRound sets currentSecond back to totTime before its first yield, so this
				// check starts it only once per timeout.
				if (currentSecond == 0) {			
						GameConstants.canPlay = false;
						StartCoroutine (TimeOutRound ());
				}
				
				GameConstants.currentRound = currentRound;
				
				if(!GameConstants.isRoundOver)
				{
				}
				
		}
		
		public IEnumerator StartNewRound ()
		{

				plTotalHitsPerRound = plSuccessHitsPerRound = plEffectivityPerRound = aiTotalHitsPerRound = aiSuccessHitsPerRound = aiEffectivityPerRound = 0;
				
				GetComponent<AudioSource>().PlayOneShot (PeopleAudio);
				yield return new WaitForSeconds (0.0f);		
				GameConstants.canPlay = true;
				playerCombat.playerCurrentState = playerCombat.playerState.idle;
				AiScript.enemyCurrentState = AiScript.enemyState.idle;
				// Clock fires every 0.5 s of scaled game time, so slow motion stretches it;
				// TimeOutRound cancels it before the next round restarts it, and KO cancels it for
				// good.
				InvokeRepeating ("Clock", 0.5f, 0.5f);
				GetComponent<AudioSource>().PlayOneShot (BellAudio);
				
		}
	

		
		public void Clock ()
		{
				if(GameConstants.canPlay)
				{
						HUD.SetActive(true);
						currentSecond--;	
						Debug.Log (currentSecond);
				
						// Three ticks before the end, the object tagged HUDMenuListener is told to
						// play its time-up animation.
						if (currentSecond == 3) // if time running out
						{
								GameObject.FindGameObjectWithTag("HUDMenuListener").SendMessage("playTimesUpAnimation");
						}
				}
				else
				{
						HUD.SetActive(false);
				}
				
		}
		
		public IEnumerator TimeOutRound ()
		{
				currentSecond = GameConstants.totTime;
				HUD.SetActive(false);
				CancelInvoke ("Clock");

				
				// Integer percentage of landed hits: 3 landed out of 4 thrown gives 75; with no
				// hits it stays at the 0 set by StartNewRound.
				if(plTotalHitsPerRound > 0)
				{
						print ("Succes hits: " + plSuccessHitsPerRound);	
						plEffectivityPerRound = (plSuccessHitsPerRound * 100) / plTotalHitsPerRound;
				}
				if(aiTotalHitsPerRound > 0)
				{	
						print ("Succes hits: " + aiSuccessHitsPerRound);
						aiEffectivityPerRound = (aiSuccessHitsPerRound * 100) / aiTotalHitsPerRound;
				}
				
				// Round score is life over 20 plus half the landed hits, with the halving done in
				// integer math: life 80 and 5 hits give 4 + 2 = 6.
				float playerPoints = (GameConstants.playerLife/20 + plSuccessHitsPerRound / 2);
				float aiPoints = (GameConstants.enemyLife/20 + aiSuccessHitsPerRound / 2);
				GameConstants.plRoundPoints.Add(playerPoints);
				GameConstants.aiRoundPoints.Add(aiPoints);
				// roundUp runs while GameConstants.currentRound still holds the round just ended,
				// since currentRound only advances after the one-second wait.
				roundUp();
				GetComponent<AudioSource>().PlayOneShot (BellAudio);
				player.GetComponent<Animation>().CrossFade ("idle", 0.1f);
				enemy.GetComponent<Animation>().CrossFade ("idle", 0.1f);

				yield return new WaitForSeconds(1.0f);//break time dialog
				currentRound++;


				// With three rounds per game, finishing round 3 makes currentRound 4 and ends the
				// match; otherwise both fighters are reset and a new round starts.
				if (currentRound > roundsPerGame) {

						Destroy(HUD);
						EndGame ("timeOut");				
						
						GameConstants.winStatus = GameConstants.WinStatus.TIMEOUT;
				} else {
						ResetPlayer ();
						ResetEnemy ();
						StartCoroutine (StartNewRound ());										
				}
		}
		
		/// <summary>
		/// loser is "player" or "enemy"; any other string leaves winner as it was. Applause plays
		/// and half a second passes before EndGame.
		/// </summary>
		public IEnumerator KO (string loser)
		{

				if(!gameFinished){
				Destroy(HUD);
				CancelInvoke("Clock");
				gameFinished = true;
				GetComponent<AudioSource>().PlayOneShot (ApplauseAudio);
				yield return new WaitForSeconds (0.5f);
				
				if (loser == "player")
						winner = "PC AI";
				if (loser == "enemy")
						winner = "Player";
				
						
				GameConstants.winStatus = GameConstants.WinStatus.KO;
				EndGame ("knockOut");
			}
				
		}
		
		
		
		public void EndGame (string type)
		{

			// Objects found by tag are told to start the background music and stop the crowd
			// sound.
			GameObject.FindGameObjectWithTag("BGMController").SendMessage("play");
			GameObject.FindGameObjectWithTag("SoundEffectManager").SendMessage("stopCrowdSoundBG");

			print ("End game");
			
			// Sums into the fields, then averages: rounds scoring 7 and 5 give 6. With no rounds
			// recorded (a knockout in round 1) both are 0.
			for(int i = 0; i < GameConstants.plRoundPoints.Count; i++ ){
				playerPoints += GameConstants.plRoundPoints[i];
				aiPoints += GameConstants.aiRoundPoints[i];
			}

			
			playerPoints = playerPoints /Mathf.Max(1, GameConstants.plRoundPoints.Count);
			GameConstants.totalPlayerPoints = playerPoints;
			
			aiPoints = aiPoints / Mathf.Max(1, GameConstants.aiRoundPoints.Count);
			GameConstants.totalAIPoints = aiPoints;
			

			print ("My life: " + GameConstants.playerLife/100);
			print ("Enemy life: " + GameConstants.enemyLife/100);
			print ("My points: " + playerPoints);
			print ("Enemy points: " + aiPoints);

				
				// Match effectivity as an integer percentage, left unchanged when no hits were
				// thrown.
				if (playerTotalHits > 0)
						playerEffectivity = playerSuccessfulHits * 100 / playerTotalHits;
				if (enemyTotalHits > 0)
						enemyEffectivity = enemySuccessfulHits * 100 / enemyTotalHits;
				
				
				// On timeout the winner comes from the averaged scores stored just above in
				// GameConstants.
				if (type == "timeOut") {

					
						if (GameConstants.totalPlayerPoints > GameConstants.totalAIPoints)
								winner = "Player";
						if (GameConstants.totalPlayerPoints <  GameConstants.totalAIPoints)
								winner = "PC AI";
						
				}
				
				// A knockout shows the KO summary menu and sets the static isKnockOut flag, which
				// startGame clears.
				if (type == "knockOut") {
						Instantiate (Resources.Load ("SubMenus/KOMatchSummary"));
						isKnockOut = true;
				}
				
				
				
				// Any winner other than "Player" is recorded as an AI result; the end type only
				// chooses between points and knockout wording.
				if (winner == "Player") {
						GameConstants.winner = GameConstants.Winner.PLAYER;
						if (type == "timeOut") {
								GameConstants.winStatus = GameConstants.WinStatus.POINTS;
								matchResults = "you win by points";
						} else {
								GameConstants.winStatus = GameConstants.WinStatus.KO;
								matchResults = "you win by knockout.";
						}
				}
			
				else {
						GameConstants.winner = GameConstants.Winner.AI;
						if (type == "timeOut") {
								GameConstants.winStatus = GameConstants.WinStatus.POINTS;
								matchResults = "you loose by points";
						} else {
								GameConstants.winStatus = GameConstants.WinStatus.KO;
								matchResults = "you loose by knockout.";
						}
				}
				// World Cup matches also have their result recorded through GameConstants.
				if (GameConstants.mode == GameConstants.GameMode.WORLDCUP)
						GameConstants.wcRecordMatch ();
		}
		
		/// <summary>
		/// Turns off the player's status, movement, animation and combat components;
		/// EnablePlayerScripts turns the same four back on.
		/// </summary>
		public void DisablePlayerScripts ()
		{
				player.GetComponent<playerStatus>().enabled = false;
				player.GetComponent<playerMovement>().enabled = false;
				player.GetComponent<playerAnimation>().enabled = false;
				player.GetComponent<playerCombat>().enabled = false;
		}
		
		public void EnablePlayerScripts ()
		{
				player.GetComponent<playerStatus>().enabled = true;
				player.GetComponent<playerMovement>().enabled = true;
				player.GetComponent<playerAnimation>().enabled = true;
				player.GetComponent<playerCombat>().enabled = true;
		}
		
		/// <summary>
		/// Enemy counterpart, covering the AI and its animation component.
		/// </summary>
		public void DisableEnemyScripts ()
		{
				enemy.GetComponent<AiScript>().enabled = false;
				enemy.GetComponent<AiAnimation>().enabled = false;
		}
		
		public void EnableEnemyScripts ()
		{
				enemy.GetComponent<AiScript>().enabled = true;
				enemy.GetComponent<AiAnimation>().enabled = true;
		}
		
		/// <summary>
		/// Restores the pose from startGame, refills stamina to 100 and heals by Random.Range(10,
		/// 20), an int from 10 to 19, capped at 100: life 90 plus 15 becomes 100.
		/// </summary>
		public void ResetPlayer ()
		{
				player.transform.position = playerInitPosition;
				player.transform.rotation = playerInitRotation;
				player.GetComponent<playerStatus>().stamina = 100;
				player.GetComponent<playerStatus>().life += UnityEngine.Random.Range(10, 20);
				if(player.GetComponent<playerStatus>().life > 100)
					player.GetComponent<playerStatus>().life = 100;
		}
		
		public void ResetEnemy ()
		{
				enemy.transform.position = enemyInitPosition;
				enemy.transform.rotation = enemyInitRotation;
				enemy.GetComponent<AiScript>().stamina = 100;
				enemy.GetComponent<AiScript>().life += UnityEngine.Random.Range(10, 20);
				if(enemy.GetComponent<AiScript>().life > 100)
					enemy.GetComponent<AiScript>().life = 100;
		}
	
		/// <summary>
		/// Counts a landed hit for "enemy" or "player" in both the match and round totals; other
		/// strings are ignored.
		/// </summary>
		public void AddSuccessfulHit(string character){
			
				if (character == "enemy") {
					enemySuccessfulHits++;
					aiSuccessHitsPerRound++;
				}
			
				if (character == "player") {
					playerSuccessfulHits++;
					plSuccessHitsPerRound++;
				}

		}
		
		/// <summary>
		/// Counts a thrown hit the same way; effectivity is landed hits over these totals.
		/// </summary>
		public void AddHit(string character){
			
				if (character == "enemy") {
					enemyTotalHits++;
					aiTotalHitsPerRound++;
				}
			
				if (character == "player") {
					playerTotalHits++;
					plTotalHitsPerRound++;
				}

		}

		/// <summary>
		/// Random.Range(1, 5) gives 1 to 4, and only 3 passes the modulo test, so each branch slows
		/// time one time in four. Dodged uppercuts never trigger it; an undodged event slows to 0.4
		/// and a dodge to 0.5.
		/// </summary>
		public void cameraSlowMotionEffectForEvent(string eventType, bool isDodged, bool isEnemyPlayer){
		
			if(isDodged && eventType != "uppercutright" && eventType != "uppercutleft" && UnityEngine.Random.Range (1, 5) % 3 == 0)
			{
				Time.timeScale = 0.5f;
				// Invoke counts scaled time, so at 0.5 speed normal speed returns after about 1.4
				// real seconds.
				Invoke("cameraSlowMotionEffectForEventDidEnd", 0.7f);
			}
			if(!isDodged && UnityEngine.Random.Range (1, 5) % 3 == 0)
			{
				Time.timeScale = 0.4f;
				Invoke("cameraSlowMotionEffectForEventDidEnd", 0.7f);
			}

		}

		public void cameraSlowMotionEffectForEventDidEnd(){
			Time.timeScale = 1.0f;
		}

		/// <summary>
		/// Puts the camera and both fighters into their round-break states and loads a break menu:
		/// the video dialog after round 1 when ads are shown, otherwise the scoring menu.
		/// </summary>
		public void roundUp(){

			LevelManager.cameraState = LevelManager.GameCameraState.ROUND_BREAK;
			playerCombat.playerCurrentState = playerCombat.playerState.ROUND_BREAK;
			AiScript.enemyCurrentState = AiScript.enemyState.ROUND_BREAK;

			if(GameConstants.shouldDisplayAds())
			{
				if(GameConstants.currentRound == 1) // SEE VIDEO BEFORE PROCEEDING TO NEXT ROUND.
				{
					// VIDEO DIALOG
					Instantiate (Resources.Load ("SubMenus/RemoveBreakTimeVideoDialog"));
				}
				else{
					Instantiate (Resources.Load ("SubMenus/RoundUpScoringMenu"));
				}

			}
			else{
				Instantiate (Resources.Load ("SubMenus/RoundUpScoringMenu"));
			}
			print ("round Up called");

		}

}
