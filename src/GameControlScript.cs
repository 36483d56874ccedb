/*
 * Draws two buttons right of the screen centre on every GUI pass: Win sets GameConstants.enemyLife
 * to zero and Loss sets GameConstants.playerLife to zero.
 */
using UnityEngine;



public class GameControlScript : MonoBehaviour {


	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnGUI(){

		// Make the first button.
		if (GUI.Button (new Rect(Screen.width/2 + 150, Screen.height/2 + 100,50,20), "Win")) {

				GameConstants.enemyLife = 0f;
		
		}
		// Make the second button.
		if (GUI.Button (new Rect(Screen.width/2 + 150,Screen.height/2 + 130,50,20), "Loss")) {		
				GameConstants.playerLife = 0f;
		}

	}
}
