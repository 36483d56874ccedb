/*
 * Debug keys work only while the static testing flag is true. A hides both goalkeepers, S shows
 * them again, D sets the match clock to 2700 and logs, and F only logs. The goalkeepers are cached
 * in Start because tag lookup cannot find them once they are inactive.
 */
using UnityEngine;

public class Testing : MonoBehaviour {

	public static bool testing = true;
	private GameObject goalkeeper;
	private GameObject opponentGoalkeeper;
	
	public CoreGame coreGame;
	// Use this for initialization
	void Start () {
		goalkeeper = GameObject.FindGameObjectWithTag ("GoalKeeper");
		opponentGoalkeeper = GameObject.FindGameObjectWithTag ("GoalKeeper_Opponent");
	}
	
	// Update is called once per frame
	void Update () {

		if(testing)
		{
		if(Input.GetKeyUp(KeyCode.A))
		{
			goalkeeper.SetActive(false);
			opponentGoalkeeper.SetActive(false);
		}

		if(Input.GetKeyUp(KeyCode.S))
		{
			goalkeeper.SetActive(true);
			opponentGoalkeeper.SetActive(true);
		}

		if(Input.GetKeyUp(KeyCode.D))
		{
			Debug.Log (" d press : ");
			coreGame.scorerTime.timeMatch = 2700f;
		}

		if(Input.GetKeyUp(KeyCode.F))
		{
			Debug.Log (" d press : ");
		}
		}

	}
}
