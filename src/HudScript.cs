/*
 * Sets a team-name label in Start, chosen by this GameObject's name. Team1Name uses the stored
 * name string, while Team2Name converts the team2 index. Clicking an object named PauseButton
 * while unpaused switches the ad state to OnPause and opens the pause menu.
 */
using UnityEngine;

public class HudScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

				if (gameObject.name == "Team1Name") {
						gameObject.GetComponent<UILabel> ().text = ControllerScript.team1Name;
				} else if (gameObject.name == "Team2Name") {
						gameObject.GetComponent<UILabel> ().text = ControllerScript.getTeamNameInt (ControllerScript.team2);
				}

	
		}

		// Update is called once per frame
		void Update () {
	
	
		}

		void OnClick () {

				if (gameObject.name.Equals ("PauseButton") && Time.timeScale > 0) {

						GameObject ui = GameObject.FindGameObjectWithTag ("UI");
						if (ui != null) {
								AdConstants.currentState = AdConstants.States.OnPause;
								ui.GetComponent<AdManager>().ChangeState();
						}
						
						Instantiate (Resources.Load ("SubMenus/PauseMenu"));

				}

		}
}
