using UnityEngine;

/// <summary>
/// Marks the player's plane.
/// </summary>
public class PlayerManager : MonoBehaviour {
	
}
