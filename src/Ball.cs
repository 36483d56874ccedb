using UnityEngine;

/// <summary>
/// The football: who has it, the stick's vertical input, and the HUD's pass and shoot buttons.
/// </summary>
public class Ball : MonoBehaviour {

	public GameObject owner;
	public float fVertical;
	public bool pressiPhonePassButton;
	public bool pressiPhoneShootButton;
	public bool pressiPhoneShootButtonEnded;
}
