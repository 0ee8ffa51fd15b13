using UnityEngine;

/// <summary>
/// Whether the mouse is locked to steer the plane; the menus unlock it.
/// </summary>
public class MouseLock : MonoBehaviour {
	
	public static bool MouseLocked = true;
	
}
