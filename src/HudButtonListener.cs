/*
 * Turns HUD button events into game actions. Pass and shoot presses set flags on the Ball, and
 * pause opens a pause menu and sets the ad state. Notifications and the replay button are shown
 * for a limited time. Update runs a sprint meter: it fills while sprint is held, forces a release
 * when full and drains after release. The meter is mirrored into a slider, and Update also maps
 * the A key to shoot.
 */
using UnityEngine;


public class HudButtonListener : MonoBehaviour
{
	public Ball sphere;

	public float sprintDuration = 100f;
	/// <summary>
	/// Runs from 0 up to about sprintDuration; a new sprint can start only once it has drained back
	/// to 0 or below.
	/// </summary>
	private float sprintCounter = 0;
	private bool isSprintButtonPressed;
	public UILabel perfectSnatchCounterLabel;
	public UISlider sprintSlider;
	public UISprite sprintButton;
	public UISprite goldenShoeButton;
	public UISprite kamcordReplayButton;
	public UILabel notificationLabel;
	public GameObject joystickDummyButton;

	public void pauseButtonClicked ()
	{
		// A timeScale above 0 means the game is not already paused, so a second pause menu is not
		// spawned.
		if (Time.timeScale > 0) {

			Instantiate (Resources.Load ("SubMenus/PauseMenu"));

			GameObject ui = GameObject.FindGameObjectWithTag ("UI");
			if (ui != null) {
				AdConstants.currentState = AdConstants.States.OnPause;
				ui.GetComponent<AdManager>().ChangeState();
			}
		}

	}

	public void passButtonPressed ()
	{
		sphere.pressiPhonePassButton = true;
	} 

	public void passButtonReleased ()
	{
		sphere.pressiPhonePassButton = false;
		
	} 

	public void kickButtonPressed ()
	{
		sphere.pressiPhoneShootButton = true;
		
		
	} 

	public void kickButtonReleased ()
	{
		sphere.pressiPhoneShootButton = false;
		// Release also raises pressiPhoneShootButtonEnded, which this class never clears.
		sphere.pressiPhoneShootButtonEnded = true;
	} 

	public void showNotificationLabelForText (string text, float animationDuration)
	{
		notificationLabel.gameObject.SetActive (true);
		notificationLabel.text = text;
		// The label scales up to 1 over animationDuration while ignoring timeScale, so it still
		// animates when the game is paused. When the tween finishes, iTween calls
		// hideNotificationLabel on this object.
		iTween.ScaleTo (notificationLabel.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "Time", animationDuration, "oncomplete", "hideNotificationLabel", "oncompletetarget", gameObject, "ignoretimescale", true));
	}

	public void hideNotificationLabel ()
	{
		iTween.ScaleTo (notificationLabel.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "Time", 0.2f, "ignoretimescale", true, "delay", 1f));
		notificationLabel.gameObject.SetActive (false);
	}

	public void sprintButtonPressed ()
	{
		if (sprintCounter <=0) {
			isSprintButtonPressed =  true;
		}
	}

	public void sprintButtonReleased ()
	{
		isSprintButtonPressed =  false;
	}
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (sprintCounter <= sprintDuration && isSprintButtonPressed) {
			// Fills at 30 units per second and drains at 20. With the default duration of 100, a
			// full hold lasts about 3.3 s and a full drain takes 5 s.
			sprintCounter += 30 * Time.deltaTime;
			ControllerScript.sprintEnabled = true;
		}

		if (sprintCounter >= sprintDuration) {

			// Reaching the cap clears the press, so the drain branch below starts in this same
			// frame.
			isSprintButtonPressed = false;

		} 

		if (sprintCounter > 0 && !isSprintButtonPressed) {
			sprintCounter -= 20 * Time.deltaTime;
			ControllerScript.sprintEnabled = false;
		}

		// Divides by a fixed 100, not by sprintDuration, and shows the remaining charge: a counter
		// of 25 gives 0.75.
		sprintSlider.value = 1 - (sprintCounter / 100);
		// Holding the a key counts as a shoot press every frame; letting it go releases the shoot.
		if(Input.GetKey("a"))
		{
			kickButtonPressed();
		}
		else if(Input.GetKeyUp(KeyCode.A))
		{
			kickButtonReleased();
		}

	
	}

	public void showKamcordReplay() {
		ReplayManager.show ();
	}

	public void showReplayButton() {
		kamcordReplayButton.gameObject.SetActive (true);
		// The replay button hides itself 7 seconds later through Invoke.
		Invoke ("hideReplayButton", 7f);
	}

	public void hideReplayButton() {
		kamcordReplayButton.gameObject.SetActive (false);
	}

	public void joystickDummyButtonClicked ()
	{
		joystickDummyButton.SetActive (false);
	}
}
