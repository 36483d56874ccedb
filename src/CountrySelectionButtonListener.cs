/*
 * Stores this object's name in the shared LevelSelectionManager as the chosen opponent country,
 * then loads the gameplay scene.
 */
using UnityEngine;

public class CountrySelectionButtonListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnClick () {
		LevelSelectionManager.instance.selectedOponentCountry = gameObject.name;
		Debug.Log ("--->>>> " + LevelSelectionManager.instance.selectedOponentCountry);
		ControllerScript.LoadGamePlayScene ();
	}
}
