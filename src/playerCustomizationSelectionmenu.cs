/*
 * Runs the player customization screen: it marks the menu state, shows the saved player name and
 * applies the saved shirt and shorts textures to two shared materials. The shirt and shorts
 * buttons step a number through 1 to 7 with wraparound, load the matching texture and save the
 * choice at once. The other buttons set the static customMenuState on editPlayerMenuListener, then
 * spawn the edit menu prefab and destroy this whole menu, so the chosen section is in place before
 * the new menu exists. The back button returns to the main menu scene.
 */
using UnityEngine;

public class playerCustomizationSelectionmenu : MonoBehaviour
{

    public UILabel playerName;
	int shirtNumber=1;
	int shortNumber=1;
	public Material playerShirt;
	public Material playerShort;

    // Use this for initialization
    void Start()
    {
      MenuManager.state = MenuManager.MenuState.PLAYER_CUSTOM_MENU;
      // Prepending string.Empty turns whatever getPlayerName returns into a string for the label.
      playerName.text = string.Empty+GameConstants.getPlayerName(); 
	    
        // Reset on every opening so a section picked on an earlier visit does not carry over.
        editPlayerMenuListener.customMenuState=editPlayerMenuListener.customPlayerMenuState.MAIN_CUSTOMMENU_STATE;

		// Textures must be named Shirt_1 to Shirt_7 and Shorts_1 to Shorts_7 under a Resources
		// folder. Changing mainTexture on a shared material affects every renderer using it.
		playerShirt.mainTexture = Resources.Load("Textures/Shirts/Shirt_"+GameConstants.loadPlayerShirt()) as Texture2D;
		playerShort.mainTexture = Resources.Load("Textures/Shorts/Shorts_"+GameConstants.loadPlayerShort()) as Texture2D;
		// The counters start from the saved values so the first up or down click steps from the
		// current outfit, not from 1.
		shirtNumber = GameConstants.loadPlayerShirt();
		shortNumber = GameConstants.loadPlayerShort();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void selectGlovesMenu()
    {
        editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU;
        OpenPlayerEditMenu();
    }

    public void selectBeardMenu()
    {
        editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.BEARD_MENU;
        OpenPlayerEditMenu();
    }

    public void selectMoustacheMenu()
    {
        editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU;
         OpenPlayerEditMenu();
    }

    public void selectHairStyleMenu()
    {
       editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.HAIR_MENU;
        OpenPlayerEditMenu();
    }

    public void selectBodyStyleMenu()
    {
        editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.SKIN_MENU;
        OpenPlayerEditMenu();
    }

    public void selectShortsStyleMenu()
    {
        editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU;
        OpenPlayerEditMenu();
    }

    public void selectTattooStyleMenu()
    {
        editPlayerMenuListener.customMenuState = editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU;
        OpenPlayerEditMenu();
    }

    public void OpenPlayerEditMenu()
    {

        Instantiate(Resources.Load("Menus/PostCustomizationMenu"));
        // Destroying the root removes the entire menu hierarchy; Unity carries this out at the end
        // of the frame, after the new menu is spawned.
        Destroy(transform.root.gameObject);
        
    }

    public void PlayerNameEditMenu()
    {
       
        Instantiate(Resources.Load("Menus/PlayerProfileMenu"));
        Destroy(transform.root.gameObject);
        
    }

    public void backButtonClicked()
    {
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        ControllerScript.LoadMainMenuScene();
    }

	public void shirtUpButtonClick(){

		shirtNumber++;
		
		// Wraps forward, for example 7 goes to 8 and then back to 1.
		if(shirtNumber>7){
			shirtNumber=1;
		}

		playerShirt.mainTexture = Resources.Load("Textures/Shirts/Shirt_"+shirtNumber) as Texture2D;
		
		// Each click is saved right away, so leaving the screen by any path keeps the last choice.
		GameConstants.savePlayerShirt(shirtNumber);
	}
	
	public void shirtDownButtonClick(){
		
		shirtNumber--;
		
		// Wraps backward, for example 1 goes to 0 and then to 7.
		if(shirtNumber<1){
			shirtNumber=7;
		}
		
		playerShirt.mainTexture = Resources.Load("Textures/Shirts/Shirt_"+shirtNumber) as Texture2D;
		
		GameConstants.savePlayerShirt(shirtNumber);
	}

	public void shortUpButtonClick(){
		
		shortNumber++;
		
		if(shortNumber>7){
			shortNumber=1;
		}
		
		playerShort.mainTexture = Resources.Load("Textures/Shorts/Shorts_"+shortNumber) as Texture2D;
		
		GameConstants.savePlayerShort(shortNumber);
	}
	
	public void shortDownButtonClick(){
		
		shortNumber--;
		
		// Same backward wrap as the shirts, kept to the range 1 to 7 so the texture path always
		// names an existing file.
		if(shortNumber<1){
			shortNumber=7;
		}
		
		playerShort.mainTexture = Resources.Load("Textures/Shorts/Shorts_"+shortNumber) as Texture2D;
		
		GameConstants.savePlayerShort(shortNumber);
	}
}
