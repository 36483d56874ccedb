/*
 * Fills the country-button grid for the selected map by giving each child button one country's
 * sprites and name, and destroys the buttons left over. The back button spawns the map selection
 * menu and removes this one.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountrySelectionMenuListener : MonoBehaviour {

	public GameObject countryButtonsParent;

	// Use this for initialization
	void Start () {
		string[] countries = LevelSelectionManager.instance.teamsForContinent (LevelSelectionManager.instance.selectedMapNumber);
		for (int i = 0; i < countryButtonsParent.transform.childCount; i++) {
			if (i < countries.Length) {
				Debug.Log (countries [i]);
				countryButtonsParent.transform.GetChild (i).gameObject.GetComponent<UISprite> ().spriteName = countries [i];
				countryButtonsParent.transform.GetChild (i).gameObject.GetComponent<UIButton> ().normalSprite = countries [i];
				countryButtonsParent.transform.GetChild (i).gameObject.GetComponent<UIButton> ().hoverSprite = countries [i];
				countryButtonsParent.transform.GetChild (i).gameObject.GetComponent<UIButton> ().pressedSprite = countries [i];
				// The object name is set to the country because the button listener stores
				// gameObject.name as the chosen opponent.
				countryButtonsParent.transform.GetChild (i).gameObject.name = countries [i];
			} else {
				// Unity defers Destroy to the end of the frame, so childCount and the child
				// indices stay stable in this loop. For example, with eight children and five
				// countries, children 5 to 7 are removed.
				Destroy(countryButtonsParent.transform.GetChild (i).gameObject);
			}
		}
	}

	public void backButtonClicked()
	{
		// show the map selection menu
		Instantiate(Resources.Load("Menus/MapSelectionMenu"));
		// can be done by the creator
		Destroy(transform.root.gameObject);
	}
	
	public void countryFlagButtonClicked(GameObject countryFlag)
	{
		
	}
	
}
