/*
 * Sends the linked goalkeeper back toward its origin when it is more than 5 units from this
 * object, unless CoreGame reports that it is flying.
 */
using UnityEngine;

public class Area : MonoBehaviour {

	public GoalKeeper goalkeeper;
	CoreGame coreGame;

	void Start () {
		coreGame = FindObjectOfType (typeof (CoreGame)) as CoreGame;
	}

	void Update () {
	
		if((goalkeeper.transform.position - this.transform.position).magnitude > 5f ){
				if(!coreGame.CheckIfGKisFlying(goalkeeper)){
					goalkeeper.SetState(GoalKeeper.GoalKeeper_State.GO_ORIGIN_GOALKEEPER);
				}
				
		}
	}


}
