/*
 * Positions the camera in LateUpdate from the state of a CoreGame on the same GameObject. During
 * play, kick-off and goal kicks it eases toward the ball owner plus an offset, or toward the
 * target when nobody owns the ball. At corners and throw-ins it sits behind the chasing player,
 * and on a goal it frames a head object chosen by which side scored. Each state is checked in its
 * own if, so only the block for the current state moves the camera. A second follow mode and a
 * two-camera toggle are kept in separate methods.
 */
using UnityEngine;
using System.Collections;

public class Camera_Script : MonoBehaviour
{

		public  Ball sphere;
		public Transform target;
		public Vector3 targetOffsetPos;
		/// <summary>
		/// Set to the camera position just before each lerp and read in that same lerp, so it
		/// carries nothing from one frame to the next.
		/// </summary>
		Vector3 oldPos;

		// The distance in the x-z plane to the target
		public float distance = 10.0f;
		// the height we want the camera to be above the target
		public float height = 5.0f;
		public float heightDamping = 2.0f;
		public float rotationDamping = 30.0f;

		/// <summary>
		/// Both tagged cameras are found and turned off in Start; OnOffCamera later switches one of
		/// them on.
		/// </summary>
		private  GameObject camera1;
		private GameObject camera2;
		public Ball ball;
		/// <summary>
		/// Paired flags let SmoothFollow rotate the target by 180 degrees once per change of owning
		/// team, not on every frame.
		/// </summary>
		bool shouldChangeRotationtoZero = true;
		bool shouldChangeRotationto180 = true;

		void Start ()
		{
				camera1 = GameObject.FindGameObjectWithTag ("Camera1");
				camera2 = GameObject.FindGameObjectWithTag ("Camera2");
				// FindGameObjectWithTag returns null when no active object has the tag, so these
				// calls throw if either camera is missing or inactive.
				this.camera1.SetActive (false);
				this.camera2.SetActive (false);
		}

		void LateUpdate ()
		{										
				// CoreGame must sit on this same GameObject; GetComponent is called again for
				// every comparison.
				if (this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.PLAYING
					|| this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.GOAL_KICK_RUNNING
						|| this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.GOAL_KICK_KICKING
						|| this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.PREPARE_TO_KICK_OFF
						|| this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.KICK_OFF

				) {
						Vector3 targetPos = new Vector3 (0, 0, 0);
						if (this.sphere.owner != null) {
								oldPos = transform.position;
				
								targetPos = new Vector3 (this.sphere.owner.transform.position.x + targetOffsetPos.x,
								          this.sphere.owner.transform.position.y + targetOffsetPos.y,
								          this.sphere.owner.transform.position.z + targetOffsetPos.z);
				
								// A factor of 0.7 closes 70% of the gap each frame: x moving from
								// 0 toward 10 gives 7, then 9.1, so the camera nearly snaps to the
								// owner. Time.deltaTime is not used, so the speed depends on frame
								// rate.
								float x = Mathf.Lerp (oldPos.x, targetPos.x, 0.7f);
								float y = Mathf.Lerp (oldPos.y, targetPos.y, 0.7f);
								float z = Mathf.Lerp (oldPos.z, targetPos.z, 0.7f);
								transform.position = new Vector3 (x, y, z);

				

								this.transform.LookAt (this.sphere.owner.transform);
				
						} else {
				

								oldPos = transform.position;
								targetPos = new Vector3 (this.target.position.x + targetOffsetPos.x,
								          this.target.position.y + targetOffsetPos.y,
								          this.target.position.z + targetOffsetPos.z);
				
								// Only 7% of the gap closes per frame when the ball is loose: 0
								// toward 10 gives 0.7, then 1.351, so the camera drifts slowly.
								float x = Mathf.Lerp (oldPos.x, targetPos.x, 0.07f);
								float y = Mathf.Lerp (oldPos.y, targetPos.y, 0.07f);
								float z = Mathf.Lerp (oldPos.z, targetPos.z, 0.07f);
								transform.position = new Vector3 (x, y, z);
						
								
								this.transform.LookAt (this.target);
						}
			
			
			
				}

				// Break time uses the same slow 0.07 follow of the target as the loose-ball case.
				if (this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.BREAK_TIME) {
				
						oldPos = transform.position;
						Vector3 targetPos = new Vector3 (this.target.position.x + targetOffsetPos.x,
				          this.target.position.y + targetOffsetPos.y,
				          this.target.position.z + targetOffsetPos.z);
			
						float x = Mathf.Lerp (oldPos.x, targetPos.x, 0.07f);
						float y = Mathf.Lerp (oldPos.y, targetPos.y, 0.07f);
						float z = Mathf.Lerp (oldPos.z, targetPos.z, 0.07f);
						transform.position = new Vector3 (x, y, z);
				
			
						this.transform.LookAt (this.target);
				}

				if (this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.CORNER_CHASING
						|| this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.CORNER_DOING
				) {
						// Corners reuse candidateToThrowIn. The null check skips repositioning
						// until CoreGame has assigned a chaser.
						GameObject chaser = this.GetComponent<CoreGame> ().candidateToThrowIn;
			
						if (chaser) {
								// The offsets use the chaser's own axes: 6.5 units behind it and
								// 2.3 above. The camera then looks at the target, not at the
								// chaser.
								transform.position = chaser.transform.position 
					- chaser.transform.forward * 6.5f
					+ chaser.transform.up * 2.3f;
								this.transform.LookAt (this.target);
						}
				}

		if (this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.THROW_IN_CHASING
				|| this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.THROW_IN_DOING
		) {
				GameObject chaser = this.GetComponent<CoreGame> ().candidateToThrowIn;
			
				if (chaser) {
						// Throw-ins put the camera farther back and higher than corners, at 10
						// units behind and 3 above.
						transform.position = chaser.transform.position 
								- chaser.transform.forward * 10f
								+ chaser.transform.up * 3f;
						this.transform.LookAt (this.target);
				}
		}
		
				if (this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.GOAL) {
						GameObject ownGK;
						// If scoredbyvisiting is true the object tagged opponentHead is framed,
						// otherwise ownHead. A missing tag leaves ownGK null and the next line
						// throws.
						if (this.GetComponent<CoreGame> ().scoredbyvisiting) {
								ownGK = GameObject.FindGameObjectWithTag ("opponentHead");
						} else {
								ownGK = GameObject.FindGameObjectWithTag ("ownHead");
						}
						
						// Places the camera 3 units behind the head along its forward axis and one
						// unit up, since transform.up has length 1.
						transform.position = ownGK.transform.position - ownGK.transform.forward * 3f + ownGK.transform.up;
						this.transform.LookAt (ownGK.transform);
				}

				if (this.GetComponent<CoreGame> ().GetState () != CoreGame.InGameState.GOAL_KICK_RUNNING 
					&& this.GetComponent<CoreGame> ().GetState () != CoreGame.InGameState.GOAL_KICK 
					&& this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.GOAL_KICK_KICKING
				) {
				}

				if (this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.PLAYING) {
				}

				// This runs on every frame spent in START_TIME, so each of those frames re-aims
				// the camera and starts another WaitAndPrint coroutine.
				if (this.GetComponent<CoreGame> ().GetState () == CoreGame.InGameState.START_TIME) {
						PrepareToKickOffCameraPosition ();
				}
		}

		void OnOffCamera ()
		{
				// The sign of fVertical chooses which tagged camera is active; zero leaves both as
				// they were.
				if (this.ball.fVertical > 0) {
			
						this.camera1.SetActive (true);
						this.camera2.SetActive (false);
				} else if (this.ball.fVertical < 0) {
						this.camera2.SetActive (true);
						this.camera1.SetActive (false);
				} else {
			
				}
		}

		void SmoothFollow ()
		{
				// When ownership passes between PlayerTeam1 and OponentTeam, the target is turned
				// 180 degrees. Each branch clears its own flag and re-arms the other, so repeated
				// frames with the same owner rotate only once.
				if (this.ball.owner != null && this.ball.owner.gameObject.tag.Equals ("PlayerTeam1") && shouldChangeRotationtoZero) {
						shouldChangeRotationtoZero = false;
						shouldChangeRotationto180 = true;
						this.target.transform.Rotate (0, 180, 0);
						Debug.Log (" called 1 " + this.ball.owner.gameObject.tag);
				}
		
				if (this.ball.owner != null && this.ball.owner.gameObject.tag.Equals ("OponentTeam") && shouldChangeRotationto180) {
						shouldChangeRotationto180 = false;
						shouldChangeRotationtoZero = true;
						this.target.transform.Rotate (0, 180, 0);
						Debug.Log (" caleed 2   " + this.ball.owner.gameObject.tag);

				}

				float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
	
		// The lerp factors below are damping times deltaTime. With rotationDamping 30, that is 0.5
		// at 60 fps and 1 at 30 fps, where the angle snaps straight to the target's yaw.
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
	
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
		// Convert the angle into a rotation, by which we then reposition our camera
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
	
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Steps back from the target by distance along the damped yaw's forward vector; the y set
		// here is then replaced by the damped height.
		transform.position -= currentRotation * Vector3.forward * distance;
	
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
	
		// Always look at the target
		transform.LookAt (target, Vector3.up);
		}

		void PrepareToKickOffCameraPosition ()
		{

				// Finds whichever object has the PlayerTeam1 tag and only turns the camera toward
				// it; the position is left unchanged.
				GameObject goalkeeper = GameObject.FindGameObjectWithTag ("PlayerTeam1");
				if (goalkeeper != null) {
						this.transform.LookAt (goalkeeper.transform, Vector3.up);
				}
				
				// Starting by name passes 2.2 as the seconds argument; after the wait the
				// coroutine only writes a log line.
				StartCoroutine ("WaitAndPrint", 2.2f);
		}

		IEnumerator WaitAndPrint (float seconds)
		{
				yield return new WaitForSeconds (seconds);
				Debug.Log (" calling intial positions funciton.  ");
		}
}
