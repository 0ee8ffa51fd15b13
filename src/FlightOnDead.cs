using UnityEngine;

/// <summary>
/// Death handling of a plane; the base handling takes the dead plane's object out of the scene.
/// </summary>
public class FlightOnDead : MonoBehaviour {
	
	public virtual void OnDead(GameObject killer)
	{
		Destroy(gameObject);
	}
	
}
