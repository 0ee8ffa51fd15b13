using UnityEngine;

/// <summary>
/// The plane's weapons; CurrentWeapon indexes WeaponLists.
/// </summary>
public class WeaponController : MonoBehaviour {
	
	public Weapon[] WeaponLists;
	public int CurrentWeapon;
	
}
