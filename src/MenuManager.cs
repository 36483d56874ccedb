/// <summary>
/// Which menu is open, so that screens know where they were opened from.
/// </summary>
public class MenuManager
{
	public enum MenuState { MAIN, MAIN_MENU, CAREER_MENU, WORLDCUP_MENU, VERSUS_MENU, SUDDEN_DEATH_MENU, PLAYER_CUSTOM_MENU, WCKNOCKOUTS, PLAYER_GYM_MENU, LEAGUAE_MENU }
	public enum GameState { NONE, VERSUS_SUBMENU }

	public static MenuState state = MenuState.MAIN;
	public static GameState subState = GameState.NONE;
}
