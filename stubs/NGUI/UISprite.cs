// Stand-in for NGUI's UISprite: an atlas sprite, by name.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}
