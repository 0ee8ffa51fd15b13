using UnityEngine;

/// <summary>
/// One weapon of a WeaponController; ReloadingProcess is the part of a reload still to go, 1 down to 0.
/// </summary>
[System.Serializable]
public class Weapon {
	
	public Texture2D Icon;
	public int Ammo;
	public float ReloadingProcess;
	public bool InfinityAmmo;
	
}
