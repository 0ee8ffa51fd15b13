using UnityEngine;

/// <summary>
/// Marks a plane flown by the computer.
/// </summary>
public class AIController : MonoBehaviour {
	
}
