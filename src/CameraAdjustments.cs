/*
 * Eases the camera toward a fixed close-up when the customization menu shows the beard, hair,
 * moustache, glove, shorts or tattoo view, and back to the position saved in Start for any other
 * state. All movement runs in LateUpdate, after the frame's Update calls, and relies on Start
 * having already stored the return target.
 */
using UnityEngine;

public class CameraAdjustments : MonoBehaviour {

	public bool shouldTrack;
	/// <summary>
	/// Set once in Start; the return target for every state without a close-up.
	/// </summary>
	Vector3 initialCameraPosition;
	public float distance = 1.0f;
	public float height = 0.04f;
	public float heightDamping = 1.0f;
	Vector3 currentCameraPosition;
	Vector3 initialCameraAngles;
	// Use this for initialization
	void Start () {
		initialCameraPosition = this.gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {

	}

	// Called last
	void LateUpdate()
	{

		if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU ||
		    editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU ||
		    	editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU ) {
			currentCameraPosition = new Vector3(0.26f,2.72f, 1.26f);
			// The lerp factor is heightDamping × deltaTime × 4; at 1.0 and 60 fps that is about
			// 0.067, so each frame covers roughly 7% of the remaining gap, easing out toward the
			// target.
			transform.position = Vector3.Lerp (transform.position, currentCameraPosition, heightDamping * Time.deltaTime*4);
			}
		else if ( editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.GLOVE_MENU) {
			currentCameraPosition = new Vector3(0.53f,2.24f, 2.92f);
			transform.position = Vector3.Lerp (transform.position, currentCameraPosition, heightDamping * Time.deltaTime*4);
				}
		else if ( editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.SHORTS_MENU) {
			currentCameraPosition = new Vector3(0.43f,1.41f, 2.19f);
			transform.position = Vector3.Lerp (transform.position, currentCameraPosition, heightDamping * Time.deltaTime*4);
				}
		else if ( editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.TATTOO_MENU) {
			currentCameraPosition = new Vector3(0.64f,2.25f, 2.62f);
			transform.position = Vector3.Lerp (transform.position, currentCameraPosition, heightDamping * Time.deltaTime*4);
				}
		else {
			// Without the ×4 factor, the return is four times slower than the close-up moves.
			transform.position = Vector3.Lerp (this.gameObject.transform.position, initialCameraPosition, heightDamping * Time.deltaTime);
		}
		
	}
}
