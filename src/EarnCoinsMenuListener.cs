using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EarnCoinsMenuListener : MonoBehaviour {

	// Use this for initialization
    void Start() {

	}
	
	// Update is called once per frame
	void Update () {

	}

    public void ShowRewardVideo()
    {
        // Needs an active object tagged "UI" carrying MediationController.
        GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowRewardVideoAd();
    }

    public void backButtonClicked()
    {
        // State is set before the main menu is instantiated so its scripts see MAIN_MENU on start.
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        Instantiate(Resources.Load("Menus/MainMenu"));
        // can be done by the creator
        Destroy(transform.root.gameObject);
    }

}
