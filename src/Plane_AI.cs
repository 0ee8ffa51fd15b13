/*
 * Adding it to a GameObject also adds an AIController; it has no behaviour.
 */
using UnityEngine;

[RequireComponent(typeof(AIController))]

public class Plane_AI : MonoBehaviour {
	
	
	
	public Plane_AI ()
	{
		
		
	}
	void  Start (){
		
	}

}
