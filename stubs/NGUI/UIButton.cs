// Stand-in for NGUI's UIButton: the sprite names of its states.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
}
