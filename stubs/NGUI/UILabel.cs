// Stand-in for NGUI's UILabel (the NGUI add-on can't be had here): a text widget.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
