/*
 * Exercises the menu screens: gym upgrades, the versus rival picker, the profile form, player
 * customisation, the colour picker and country selection. Tests seed coins with updateCoins and
 * saved values with PlayerPrefs before making a screen, then step once so the screen reads them.
 * Button handlers are then called directly. Spending is checked both in GameConstants and on the
 * header label from Header, and screens that open others are checked with Opened.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void GymShowsStatsAndBuysUpgrades()
	{
		GameConstants.updateCoins(300);
		PlayerPrefs.SetString("playerName", "Ann");
		PlayerPrefs.SetString("playerAge", "25");
		PlayerPrefs.SetInt("team1", 3);
		UILabel coins = Header();
		PlayerGymMenuScript gym = Make<PlayerGymMenuScript>();
		EngineHost.Step();
		// Team 3 shows the Cuba flag. Stamina starts at 10, and its next upgrade costs 100.
		Assert.Equal(("ANN", "25", "Cuba", "300"), (gym.playerName.text, gym.playerAge.text, gym.playerNationality.spriteName, coins.text));
		Assert.Equal(("10", "100"), (gym.player_current_staminaValue.text, gym.buyStaminaLabel.text));

		// One stamina upgrade adds 10 and takes 100 of 300, leaving 200, and the next price rises
		// to 150. Reloading gym values gives a speed value of 20, the same number the stamina
		// label shows.
		gym.increaseStaminaButton();
		Assert.Equal(("20", "150", "200"), (gym.player_current_staminaValue.text, gym.buyStaminaLabel.text, coins.text));
		GameConstants.PLAYER_SPEED_VALUE = 0;
		GameConstants.loadAllPlayerGymValues();
		Assert.Equal(20f, GameConstants.PLAYER_SPEED_VALUE);
	}

	[Fact]
	public void GymRemovesTheBuyControlAtNinetyAndAsksForMissingCoins()
	{
		GameConstants.updateCoins(900);
		PlayerPrefs.SetFloat("PLAYER_ATTACK_VALUE", 80);
		Header();
		// MenuTests has no constructor that registers prefabs, so the insufficient-coins dialog is
		// mapped here before anything can open it.
		EngineHost.SetPrefab("SubMenus/InsufficientAmoutDialog", () => Make<InsufficientAmountDialogListener>().gameObject);
		PlayerGymMenuScript gym = Make<PlayerGymMenuScript>();
		EngineHost.Step();
		// Attack 80 with 900 coins goes to 90 for 800, leaving 100. At 90 the buy label is
		// destroyed on the next step.
		gym.increaseStrengthButton();
		Assert.Equal((90f, 100), (GameConstants.PLAYER_ATTACK_VALUE, GameConstants.getCoins()));
		EngineHost.Step();
		Assert.True(gym.buyStrengthLabel == null);

		// Defence goes from 10 to 20 for 100, leaving 0. The next upgrade costs 150, so
		// neededCoins is 150 - 0 = 150 and defence stays at 20.
		gym.increaseDefenceButton();
		Assert.Equal(0, GameConstants.getCoins());
		gym.increaseDefenceButton();
		InsufficientAmountDialogListener dialog = Find<InsufficientAmountDialogListener>();
		Assert.Equal((150, "150", 20f), (GameConstants.neededCoins, dialog.neededCoinsLabel.text, GameConstants.PLAYER_DEFENCE_VALUE));
	}

	[Fact]
	public void GymBackGoesWhereItWasOpenedFrom()
	{
		Header();
		// Opened from the versus submenu, back opens the versus menu. In the match scene with no
		// submenu, back only closes the gym. In the main menu scene it opens the main menu and
		// sets its state.
		MenuManager.subState = MenuManager.GameState.VERSUS_SUBMENU;
		Make<PlayerGymMenuScript>().BackButtonClicked();
		Assert.True(Opened("SubMenus/VersusMenu3d"));

		MenuManager.subState = MenuManager.GameState.NONE;
		Application.LoadLevel("Boxing_Match");
		Header();
		PlayerGymMenuScript gym = Make<PlayerGymMenuScript>();
		gym.BackButtonClicked();
		EngineHost.Step();
		Assert.True(gym == null);
		Assert.False(Opened("Menus/MainMenu"));

		Application.LoadLevel("MainMenuScene");
		Make<PlayerGymMenuScript>().BackButtonClicked();
		Assert.True(Opened("Menus/MainMenu"));
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
	}

	[Fact]
	public void VersusShowsEachModesRival()
	{
		SelectEnemyPlayerScript versus = Make<SelectEnemyPlayerScript>();
		// Classic mode shows team 8 with the change buttons. Each other mode uses team 3 + its
		// enum value and hides those buttons.
		Assert.Equal(("Brazil", "8", true), (versus.team2Name.text, versus.RankLabel.text, versus.PlayerChangeButtons.activeSelf));
		foreach (GameConstants.GameMode mode in new[] { GameConstants.GameMode.SUDDEN_DEATH, GameConstants.GameMode.WORLDCUP, GameConstants.GameMode.LEAGUE }) {
			GameConstants.mode = mode;
			ControllerScript.team2 = 3 + (int)mode;
			versus = Make<SelectEnemyPlayerScript>();
			Assert.Equal((ControllerScript.getTeamNameInt(3 + (int)mode), false), (versus.team2Flag.spriteName, versus.PlayerChangeButtons.activeSelf));
		}
	}

	[Fact]
	public void VersusCyclesRivalsAndBuysOne()
	{
		GameConstants.updateCoins(900);
		UILabel coins = Header();
		EngineHost.SetPrefab("SubMenus/InsufficientAmoutDialog", () => Make<InsufficientAmountDialogListener>().gameObject);
		SelectEnemyPlayerScript versus = Make<SelectEnemyPlayerScript>();
		// From Brazil, down shows USA at rank 1 priced 1000. With 900 coins the buy asks for the
		// missing 100 and leaves it locked.
		versus.buttonDownClicked();
		Assert.Equal(("USA", "1", "1000"), (versus.team2Name.text, versus.RankLabel.text, versus.playerPriceLabel.text));
		versus.buyButtonClicked();
		Assert.Equal((100, false), (GameConstants.neededCoins, GameConstants.isItemUnlocked("Opponent_1")));
		Assert.NotNull(Find<InsufficientAmountDialogListener>());

		// Up twice passes Brazil and reaches Ghana, priced 200. Buying it unlocks Opponent_7 and
		// leaves 900 - 200 = 700 in the header.
		versus.buttonUpClicked();
		Assert.Equal("Brazil", versus.team2Name.text);
		versus.buttonUpClicked();
		Assert.Equal(("Ghana", "200"), (versus.team2Name.text, versus.playerPriceLabel.text));
		versus.buyButtonClicked();
		Assert.Equal((true, "700"), (GameConstants.isItemUnlocked("Opponent_7"), coins.text));
	}

	[Fact]
	public void VersusSetsMatchLengthStartsAndGoesBack()
	{
		SelectEnemyPlayerScript versus = Make<SelectEnemyPlayerScript>();
		// totTime is 60 times the shown length: 5 gives 300, and after two increases 2 gives 120.
		versus.decreaseTime();
		Assert.Equal(("5", 5, 300), (versus.timeLabel.text, ControllerScript.getGamePlayTimeFactor(), GameConstants.totTime));
		versus.increaseTime();
		versus.increaseTime();
		Assert.Equal(("2", 120), (versus.timeLabel.text, GameConstants.totTime));

		// Down picks USA, so starting sets team2 to 1 and loads the match.
		versus.buttonDownClicked();
		versus.startMatchButtonClicked();
		Assert.Equal((1, "Boxing_Match"), (ControllerScript.team2, Application.loadedLevelName));

		// Back opens the main menu in classic mode and the world cup group stage in world cup
		// mode.
		Make<SelectEnemyPlayerScript>().backButtonClicked();
		Assert.True(Opened("Menus/MainMenu"));
		GameConstants.mode = GameConstants.GameMode.WORLDCUP;
		Make<SelectEnemyPlayerScript>().backButtonClicked();
		Assert.True(Opened("Menus/wcGroupStage"));
	}

	[Fact]
	public void ProfileSavesNameAgeAndTeam()
	{
		GameConstants.updateCoins(40);
		UILabel coins = Header();
		GameConstants.wcMatchNumber = 2;
		// At world cup match 2, the close button is destroyed on the first step.
		UserProfileData profile = Make<UserProfileData>();
		EngineHost.Step();
		Assert.True(profile.closeBtn == null);
		profile.upArrowClicked();
		Assert.Equal("Brazil", profile.team1Logo.spriteName);
		profile.downArrowClicked();
		profile.downArrowClicked();
		Assert.Equal("Mexico", profile.team1Logo.spriteName);

		// Submitting with empty fields only sets the status message.
		profile.okBtnClicked();
		Assert.Equal("enter all fields", profile.status.text);
		profile.nameLabel.text = "Ann";
		profile.ageLabel.text = "30";
		profile.countryLabel.text = "Mexico";
		profile.CountrySelect();
		// Saving stores Mexico as team 1 = 2 with name and age. It also sets world cup progress
		// from 2 to 0, leaves coins at 40 and opens customisation.
		profile.okBtnClicked();
		Assert.Equal(("Ann", "30", "Mexico"), (GameConstants.getPlayerName(), GameConstants.getPlayerAge(), GameConstants.getPlayerCountry()));
		Assert.Equal((2, "Mexico", 0, "40"), (PlayerPrefs.GetInt("team1"), ControllerScript.team1Name, GameConstants.wcMatchNumber, coins.text));
		Assert.True(Opened("Menus/PlayerCustomizationMenu"));

		// A new form with only the age changed keeps the saved country, so the form starts from
		// the saved values.
		profile = Make<UserProfileData>();
		EngineHost.Step();
		profile.ageLabel.text = "31";
		profile.okBtnClicked();
		Assert.Equal(("31", "Mexico"), (GameConstants.getPlayerAge(), GameConstants.getPlayerCountry()));
	}

	[Fact]
	public void CustomisationWrapsSavesAndFramesTheEditedPart()
	{
		GameConstants.savePlayerShirt(6);
		GameConstants.savePlayerShort(2);
		playerCustomizationSelectionmenu menu = Make<playerCustomizationSelectionmenu>();
		EngineHost.Step();
		Assert.Equal(("Textures/Shirts/Shirt_6", MenuManager.MenuState.PLAYER_CUSTOM_MENU), (menu.playerShirt.mainTexture.name, MenuManager.state));
		// Shirts and shorts run from 1 to 7 and wrap. Shirt up goes 6 to 7 to 1, short down goes 2
		// to 1 to 7, and shirt down from 1 shows 7.
		menu.shirtUpButtonClick();
		menu.shirtUpButtonClick();
		menu.shortDownButtonClick();
		menu.shortDownButtonClick();
		Assert.Equal((1, 7, "Textures/Shorts/Shorts_7"), (GameConstants.loadPlayerShirt(), GameConstants.loadPlayerShort(), menu.playerShort.mainTexture.name));
		menu.shirtDownButtonClick();
		Assert.Equal("Textures/Shirts/Shirt_7", menu.playerShirt.mainTexture.name);

		CameraAdjustments camera = Make<CameraAdjustments>();
		EngineHost.Step();
		// Choosing gloves opens the post-customisation menu and moves the camera to its gloves
		// view within 3 s. The main custom state brings the camera back to the origin within 10 s.
		menu.selectGlovesMenu();
		Assert.True(Opened("Menus/PostCustomizationMenu"));
		EngineHost.Run(3f);
		Assert.True((camera.transform.position - new Vector3(0.53f, 2.24f, 2.92f)).magnitude < 0.01f);
		editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.MAIN_CUSTOMMENU_STATE;
		EngineHost.Run(10f);
		Assert.True(camera.transform.position.magnitude < 0.01f);
	}

	[Fact]
	public void ColourPickerAndGymValuesOnTheMaterials()
	{
		PlayerColorChanger picker = Make<PlayerColorChanger>();
		// The only red pixel is at (5, 6). A click at mouse (3, 3) with paramX 2 and paramY 3
		// reads it, which fits mouse plus params: 3 + 2 = 5 and 3 + 3 = 6.
		Texture2D colours = new Texture2D(8, 8);
		colours.SetPixel(5, 6, new Color(1, 0, 0, 1));
		picker.uiTexture.mainTexture = colours;
		picker.paramX = 2;
		picker.paramY = 3;
		EngineHost.Step();
		EngineHost.MoveMouse(3, 3);
		picker.OnClick();
		Assert.Equal(new Color(1, 0, 0, 1), picker.itemColor.color);

		// On its first step, ResetPlayersMaterials reloads the gym values and picks up the saved
		// defence of 50.
		PlayerPrefs.SetFloat("PLAYER_DEFENCE_VALUE", 50);
		Make<ResetPlayersMaterials>();
		EngineHost.Step();
		Assert.Equal(50f, GameConstants.PLAYER_DEFENCE_VALUE);
	}

	[Fact]
	public void CountryButtonsTakeTheMapsCountries()
	{
		LevelSelectionManager.instance.selectedMapNumber = 1;
		CountrySelectionMenuListener menu = Make<CountrySelectionMenuListener>();
		// Four buttons are made, but map 1 leaves two after a step: Russia first, then England.
		// Clicking England makes it team 2 and loads the match.
		for (int i = 0; i < 4; i++) {
			GameObject button = new GameObject("flag");
			button.transform.parent = menu.countryButtonsParent.transform;
			button.AddComponent<UISprite>();
			button.AddComponent<UIButton>();
			button.AddComponent<CountrySelectionButtonListener>();
		}
		EngineHost.Step();
		Transform buttons = menu.countryButtonsParent.transform;
		Assert.Equal((2, "Russia", "England"), (buttons.childCount, buttons.GetChild(0).name, buttons.GetChild(1).GetComponent<UIButton>().pressedSprite));
		buttons.GetChild(1).gameObject.SendMessage("OnClick");
		Assert.Equal(("England", "Boxing_Match"), (ControllerScript.getTeamNameInt(ControllerScript.team2), Application.loadedLevelName));
	}
}
