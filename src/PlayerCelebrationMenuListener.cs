/*
 * On start, spawns the final-result dialog prefab from Resources that matches the current menu
 * state (knockout, world cup or league). The back button loads the main menu scene.
 */
using UnityEngine;

public class PlayerCelebrationMenuListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Any other menu state spawns no dialog.
		if (MenuManager.state == MenuManager.MenuState.SUDDEN_DEATH_MENU) {
			Instantiate (Resources.Load ("SubMenus/koFinalDialog"));
		}
		else if (MenuManager.state == MenuManager.MenuState.WORLDCUP_MENU) {
			Instantiate (Resources.Load ("SubMenus/wcFinalDialog"));
		}
		else if (MenuManager.state == MenuManager.MenuState.LEAGUAE_MENU) {
			Instantiate (Resources.Load ("SubMenus/leaguaeFinalDialog"));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void backButtonClicked(){
		ControllerScript.LoadMainMenuScene ();
	}
}
