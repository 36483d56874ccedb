using UnityEngine;

/// <summary>
/// The player editor; customMenuState is the part being edited, which CameraAdjustments frames.
/// </summary>
public class editPlayerMenuListener : MonoBehaviour
{
	public enum customPlayerMenuState { MAIN_CUSTOMMENU_STATE, GLOVE_MENU, BEARD_MENU, MOUSTACHE_MENU, HAIR_MENU, SKIN_MENU, SHORTS_MENU, TATTOO_MENU }

	public static customPlayerMenuState customMenuState = customPlayerMenuState.MAIN_CUSTOMMENU_STATE;
}
