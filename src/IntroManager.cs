using UnityEngine;

/// <summary>
/// Which planets' campaigns are done.
/// </summary>
public class IntroManager : MonoBehaviour {
	
	public static bool Terre, Osiris, Aberdeen;
	
}
