/*
 * Adding it to a GameObject also adds a PlayerManager; it has no behaviour.
 */
using UnityEngine;


[RequireComponent(typeof(PlayerManager))]

public class Plane_Player : MonoBehaviour {
	
	
	public  Plane_Player ()
	{
		
		
	}
	void  Start (){
		


	}
	void Update ()
	{
		
		
	}
}
