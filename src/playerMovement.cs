using UnityEngine;

/// <summary>
/// The player's movement; LevelManager switches it on and off.
/// </summary>
public class playerMovement : MonoBehaviour {
}
