using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetPlayersMaterials : MonoBehaviour {



		public Material ownPlayerBodyMarks;
		public Material enemyPlayerBodyMarks;


		// Use this for initialization
		void Start () {
	

			// Runs once when this component starts, loading every player gym value.
			GameConstants.loadAllPlayerGymValues();


		}


	

		// Update is called once per frame
		void Update () {
	
		}
}
