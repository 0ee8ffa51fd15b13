using UnityEngine;

/// <summary>
/// Mission rules: kills, score and objectives. A mission without timer is complete once every
/// objective is reached; a timer mission once its time has run out. Losing the player's plane
/// ends the game. GameUI on the same object shows the result.
/// </summary>
public class GameManager : MonoBehaviour {
	
	public int Score;
	public int Killed;
	public int objectiveFighter, objectiveCruiser, objectiveStation;
	public int killedFighter, killedCruiser, killedStation;
	public bool timer;
	public float time;
	
	void Update()
	{
		bool complete;
		if(timer)
		{
			time -= Time.deltaTime;
			complete = time <= 0;
		}
		else complete = killedFighter >= objectiveFighter && killedCruiser >= objectiveCruiser && killedStation >= objectiveStation;
		
		if(!FindObjectOfType(typeof(PlayerManager)))GetComponent<GameUI>().Mode = 1;
		else if(complete)GetComponent<GameUI>().Mode = 3;
	}
	
	public void AddScore(int score)
	{
		Score += score;
	}
	
	public void AddObjective(string type)
	{
		Killed++;
		if(type == "fighter")killedFighter++;
		else if(type == "cruiser")killedCruiser++;
		else if(type == "station")killedStation++;
	}
	
}
