using UnityEngine;

/// <summary>
/// The player's animation control; LevelManager switches it on and off.
/// </summary>
public class playerAnimation : MonoBehaviour {
}
