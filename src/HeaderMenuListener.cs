using UnityEngine;

/// <summary>
/// The menus' header bar, which shows the player's coins.
/// </summary>
public class HeaderMenuListener : MonoBehaviour {

	public UILabel coinsLabel;

	public void updateCoins ()
	{
		coinsLabel.text = "" + GameConstants.getCoins();
	}
}
