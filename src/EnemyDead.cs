/*
 * Awards objective progress and score on an enemy's death: fighters count only when the killer
 * carries a PlayerManager, and only they run the base death handling, while other enemies always
 * count.
 */
using UnityEngine;

public class EnemyDead : FlightOnDead
{
	
	public string type; // fighter, cruiser, station
	public bool fighter;
	public int ScoreAdd = 250;
	
	void Start()
	{
		
	}
	
	public override void OnDead(GameObject killer)
	{
		
		if(fighter)
		{
			if(killer)if(killer.gameObject.GetComponent<PlayerManager>())
			{
				
				GameManager game = (GameManager)FindObjectOfType(typeof(GameManager));
				game.AddObjective(type);
				game.AddScore(ScoreAdd);
			}
			base.OnDead(killer);
		}
		else
		{
			GameManager game = (GameManager)FindObjectOfType(typeof(GameManager));
			game.AddObjective(type);
			game.AddScore(ScoreAdd);
		}
		
	}
	
}
