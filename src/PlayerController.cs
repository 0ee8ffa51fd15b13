using UnityEngine;

/// <summary>
/// The player's controls; GameUI turns them off on every screen but the flight HUD.
/// </summary>
public class PlayerController : MonoBehaviour {
	
	public bool Active;
	
}
