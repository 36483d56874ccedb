/*
 * Runs a profile screen. Start fills labels from saved player data and shows the selected team's
 * logo. The arrows cycle the logo through team indices 1 to Length-1. OK saves name, age and
 * country to PlayerPrefs, stores the team in ControllerScript and opens another menu. A change of
 * team or name first calls the three GameConstants reset methods.
 */
using UnityEngine;

public class UserProfileData : MonoBehaviour {
		
	public UILabel nameLabel;
	public UILabel ageLabel;
	public UILabel countryLabel;
	public UILabel status;

	private string name;
	private string age;
	private string country;
	public GameObject closeBtn;
	public UISprite team1Logo;
	private string[] arrayOfTeamLogo;
	/// <summary>
	/// Index 0 of the team array is never chosen; the selection runs from 1 to Length-1.
	/// </summary>
	private int indexOfTeam1 = 1;


	void Start ()
	{
			GameConstants.loadMySelectedTeam ();

			arrayOfTeamLogo = ControllerScript.getArrayOfTeams ();
			indexOfTeam1 = ControllerScript.team1;
			if(ControllerScript.team1 == 1)
				ControllerScript.team1 = 1;

			team1Logo.spriteName = ControllerScript.team1Name;



			// With no saved name the close button is destroyed and the labels are left as they
			// are; otherwise the labels are filled from saved data.
			if (GameConstants.getPlayerName () == string.Empty) {
					Destroy (closeBtn);
		} else {
					nameLabel.text = GameConstants.getPlayerName ();
					ageLabel.text = GameConstants.getPlayerAge ();
					countryLabel.text = GameConstants.getPlayerCountry ();
			}

	}

	void Update ()
	{
	}

	public void downArrowClicked(){
		// Wraps past the end back to 1: with 5 entries, index 4 becomes 1.
		if ((++indexOfTeam1) >= arrayOfTeamLogo.Length) {
			indexOfTeam1 = 1;
		}
		team1Logo.spriteName = ControllerScript.getTeamNameInt (indexOfTeam1);
		// Scale drops to zero first so that the tween grows the new logo into view.
		team1Logo.gameObject.transform.localScale = new Vector3 (0,0,0);
		iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f)); 
	}
	public void upArrowClicked(){
		// Wraps below 1 to the last index: with 5 entries, index 1 becomes 4.
		if ((--indexOfTeam1) < 1) {
			indexOfTeam1 = arrayOfTeamLogo.Length-1;
		}
		team1Logo.spriteName = ControllerScript.getTeamNameInt (indexOfTeam1);
		team1Logo.gameObject.transform.localScale = new Vector3 (0,0,0);
		iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f,"EaseType","easeOutBounce")); 
		Debug.Log ("///////// index of team is . " + team1Logo.spriteName + " "+indexOfTeam1);
	
	}
		
	public void backButtonClicked ()
	{
			// Blocks only when name and age are both empty; if either one has text, the menu
			// closes.
			if (GameConstants.getPlayerName () == string.Empty && GameConstants.getPlayerAge () == string.Empty) {
					status.text = "Enter all fields";
		} else {
					Instantiate (Resources.Load ("Menus/PlayerCustomizationMenu"));
					Destroy (transform.root.gameObject);		
			}

	}

	public void countryClicked ()
	{
			Instantiate (Resources.Load ("Menus/TeamSelectMenu"));
			Destroy (transform.root.gameObject);
	}

	public void infoUpdateClicked ()
	{
			Debug.Log ("Your Info Updated :)");
	}

	public void okBtnClicked ()
	{
			// Checks the label text, not saved prefs; an empty name or age only sets the status
			// message.
			if (nameLabel.text != string.Empty && ageLabel.text != string.Empty) {
					name = nameLabel.text;
					age = ageLabel.text;
					country = countryLabel.text;

			// This comparison must run before team1 is overwritten and the new name is saved. If
			// it ran afterwards, both sides would match and the resets would never run.
			if(indexOfTeam1 != ControllerScript.team1 || name != GameConstants.getPlayerName()) {
				GameConstants.wcQuitAndResetStaticVariables();
				GameConstants.SuddenDeathQuitAndResetStaticVariables();
				GameConstants.leaguaeQuitAndResetStaticVariables();
			}


					PlayerPrefs.SetString ("playerName", name);
					PlayerPrefs.SetString ("playerAge", age);
					PlayerPrefs.SetString ("playerCountry", country);
					PlayerPrefs.Save ();

					ControllerScript.team1 = indexOfTeam1;
					ControllerScript.team1Name = team1Logo.spriteName;

					// Overwrites the first entry equal to the chosen team with the array's last
					// entry; if the team is last or absent, nothing changes.
					for(int i = 0; i < ControllerScript.getArrayOfTopPlayingTeamss.Length; i++)
					{
						if(ControllerScript.team1Name == ControllerScript.getArrayOfTopPlayingTeamss[i])
						{
							ControllerScript.getArrayOfTopPlayingTeamss[i] = ControllerScript.getArrayOfTopPlayingTeamss[ControllerScript.getArrayOfTopPlayingTeamss.Length-1];
							break;
						}
					}
					GameConstants.saveMySelectedTeam();
					status.text = "updated";
					GameObject.FindGameObjectWithTag ("Header").GetComponent<HeaderMenuListener> ().updateCoins ();

					// With Tutorial unlocked, the next menu depends on MenuManager.state, and any
					// other state retries backButtonClicked after 2 s. Otherwise it goes back at
					// once.
					if (GameConstants.isItemUnlocked ("Tutorial")) {
							if (MenuManager.state == MenuManager.MenuState.MAIN) {
									Instantiate (Resources.Load ("Menus/MainMenu"));
									Destroy (transform.root.gameObject);
							}
							else if (MenuManager.state == MenuManager.MenuState.PLAYER_CUSTOM_MENU) {
									Instantiate (Resources.Load ("Menus/PlayerCustomizationMenu"));
									Destroy (transform.root.gameObject);
							} else {
									Invoke ("backButtonClicked", 2f);
							}
					} else {
							backButtonClicked ();
					}

					GoogleAnalyticsV4.instance.LogScreen ("team_" + ControllerScript.team1Name);

			} else {
					status.text = "enter all fields";
			}

			// Runs on both paths: the status text becomes the localization key and the current
			// language is reloaded, so the message is shown translated.
			status.GetComponent<UILocalize>().key = status.text;
			Localization.LoadAndSelect(Localization.language);
		
			int parsedAge;
			// On the empty-field path, age keeps an earlier value or stays null, and TryParse
			// fails on null. Ages of 80 and over are not logged.
			if (int.TryParse (age, out parsedAge) && parsedAge < 80) {
					GoogleAnalyticsV4.instance.LogScreen ("Age_" + age);
			}
	}

	public void CountrySelect ()
	{
			country = countryLabel.text;
	}
}
