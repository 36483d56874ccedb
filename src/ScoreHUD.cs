/*
 * Writes the local and visiting scores from the scene's CoreGame into this object's UILabel on
 * every LateUpdate, in the form "2 - 1".
 */
using UnityEngine;

public class ScoreHUD : MonoBehaviour
{

		CoreGame inGame;

		void Start ()
		{
				inGame = FindObjectOfType (typeof(CoreGame)) as CoreGame;
		}

		void LateUpdate ()
		{
				gameObject.GetComponent<UILabel> ().text = "" + inGame.score_local + " - " + inGame.score_visiting;

		}
}
