/*
 * Draws the main menu logo and three buttons. Campaign and Survival each activate their own planet
 * chooser object and hide the other, and Quit closes the application. FreeGame and Campaign are
 * public and map a planet name to the scene to load. Start logs the stored Terre best score.
 */
using UnityEngine;

public class Mainmeu : MonoBehaviour {
	
	public GUISkin skin;
	public Texture2D Logo;

	public GameObject Choose_Planet_Free_Game;
	public GameObject Choose_Planet_Campaign;
	
	void Start()
	{
		Debug.Log (PlayerPrefs.GetInt ("TerreScore"));
	} 
	
	/// <summary>
	/// Maps a planet name to its survival scene; an unrecognised name loads nothing.
	/// </summary>
	public void FreeGame(string planet)
	{
		if(planet == "Terre")Application.LoadLevel("Invasion");
		else if(planet == "Osiris")Application.LoadLevel("Osiris");
		else if(planet == "Aberdeen")Application.LoadLevel("Aberdeen");
	}
	
	/// <summary>
	/// Starts a planet's campaign at mission 1, the same scene naming that GameUI continues with
	/// later mission numbers.
	/// </summary>
	public void Campaign(string planet)
	{
		if(planet == "Terre")Application.LoadLevel("1_mission");
		else if(planet == "Osiris")Application.LoadLevel("1_mission_Osiris");
		else if(planet == "Aberdeen")Application.LoadLevel("1_mission_Aberdeen");
	}
	
	public void OnGUI()
	{
		
		if(skin)
			GUI.skin = skin;
		
		if(Logo != null)
		GUI.DrawTexture(new Rect(Screen.width / 2 - Logo.width/ 2, Screen.height / 2 - 250, Logo.width, Logo.height), Logo);
		
		if(GUI.Button(new Rect(50, Screen.height / 2 , 200, 40 ), "Campaign"))
		{
			Choose_Planet_Campaign.SetActive(true);
			Choose_Planet_Free_Game.SetActive(false);
		}
		
		if(GUI.Button(new Rect(50, Screen.height / 2 + 50, 200, 40 ), "Survival"))
		{
			Choose_Planet_Free_Game.SetActive(true);
			Choose_Planet_Campaign.SetActive(false);
		}
		
		if(GUI.Button(new Rect(50, Screen.height / 2 + 100, 200, 40 ), "Quit"))
		{
			Application.Quit();
		}
		
	}
	
}
