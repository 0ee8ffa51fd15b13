/*
 * Draws the in-mission interface with immediate-mode GUI and picks a screen by the integer Mode: 0
 * is the heads-up display, 1 game over, 2 pause, 3 mission complete, 4 settings and 5
 * instructions. Start caches the GameManager, the PlayerController and its WeaponController, and
 * the HUD reads objectives, score and weapon state from them. Every screen except the HUD disables
 * the player, unlocks the mouse and freezes time with timeScale 0, and the buttons that leave
 * these screens restore time or load a scene. Best scores are kept in PlayerPrefs under one key
 * per planet and written on the survival game-over screen, with flags that stop later passes from
 * writing again.
 */
using UnityEngine;

public class GameUI : MonoBehaviour
{
	public GUISkin skin;
	public Texture2D Logo;
	public Texture2D misComplete;
	public Texture2D y8Logo;
	/// <summary>
	/// The P key moves 0 to 2, and the menu buttons move among 0, 2, 4 and 5.
	/// </summary>
	public int  Mode;
	/// <summary>
	/// Background for every screen except the HUD, drawn in a box that reaches 10 pixels past each
	/// edge of the screen.
	/// </summary>
	public Texture2D tex1; 
	GameManager game;
	PlayerController play;
	WeaponController weapon;

	/// <summary>
	/// Master volume from the settings slider, from 0 to 1; the default 1 means full volume.
	/// </summary>
	public float hSliderValue = 1.00f;
	/// <summary>
	/// Number of the next mission scene; 0 marks a planet's last mission and sends the
	/// mission-complete screen to that planet's ending scene.
	/// </summary>
	public int nextLevel;
	public int currentLevel;
	/// <summary>
	/// Suffix for scene names and selector for score keys: empty for Terre, or Osiris or Aberdeen.
	/// </summary>
	public string planet;
	public void Awake()
	{
	

	}

	void Start()
	{
		// play.GetComponent runs right away, so a PlayerController must exist when the scene
		// starts.
		game = (GameManager)FindObjectOfType(typeof(GameManager));
		play = (PlayerController)FindObjectOfType(typeof(PlayerController));
		weapon = play.GetComponent<WeaponController>();
	
		// Menu screens leave timeScale at 0, and Restart and Next Mission load a scene without
		// resetting it, so this restores normal time.
		Time.timeScale = 1;

	
		}
	/// <summary>
	/// Best scores for Terre, Osiris and Aberdeen as read from PlayerPrefs or last written to it.
	/// </summary>
	int sT, sO, sA;
	/// <summary>
	/// While all three are false, the game-over screen treats the scores as loaded and shows their
	/// total instead of the loading text.
	/// </summary>
	bool notLoadedT, notLoadedO, notLoadedA;
	/// <summary>
	/// Each is set when SaveBestScore writes a new best for its planet.
	/// </summary>
	bool setT, setO, setA;
	bool scoresSaved, scoresLoaded;
	/// <summary>
	/// Turns any written best into scoresSaved each frame, so SaveBestScore stops writing even
	/// though OnGUI keeps calling it.
	/// </summary>
	void Update()
	{
		

		if(setA || setO || setT){
			scoresSaved = true;
		}
		if(!notLoadedA && !notLoadedO && !notLoadedT)scoresLoaded = true; 
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key that was never written, so a first run starts every
	/// best at 0.
	/// </summary>
	public void  LoadScores()
	{
		sT = PlayerPrefs.GetInt("TerreScore");
		sO = PlayerPrefs.GetInt("OsirisScore");
		sA = PlayerPrefs.GetInt("AberdeenScore");
	}
	/// <summary>
	/// Writes the current score as the planet's best only when it beats the loaded value: with 1200
	/// stored, a score of 1500 writes 1500 and a score of 900 writes nothing. It reads Score from a
	/// GameManager on this same GameObject, not from the one found in Start.
	/// </summary>
	public void SaveBestScore()
	{
		if(!scoresSaved){
		// An empty planet name stands for Terre and uses the TerreScore key.
		if (planet == string.Empty) {
			if (GetComponent<GameManager>().Score > sT) {
				sT = GetComponent<GameManager>().Score;
				PlayerPrefs.SetInt ("TerreScore", GetComponent<GameManager>().Score);
				setT = true;
			}


		}if (planet == "Osiris") {
			if (GetComponent<GameManager>().Score > sO){
				sO = GetComponent<GameManager>().Score;
				PlayerPrefs.SetInt  ("OsirisScore", GetComponent<GameManager>().Score);
				setO = true;
			}
		} else if (planet == "Aberdeen") {
			if(GetComponent<GameManager>().Score > sA){
				sA = GetComponent<GameManager>().Score;
				PlayerPrefs.SetInt ("AberdeenScore", GetComponent<GameManager>().Score);
				setA = true;
			}
			 
		}
		}
	}
	public void OnGUI()
	{
	
		// Alignment and font size set below change this shared skin, so they also carry over to
		// later labels and screens.
		if(skin)
		GUI.skin = skin;
		
		switch(Mode)
		{
			// Game Mode
		case 0:
			// The key is read inside OnGUI, so the screen switches to pause on the first pass that
			// sees the press.
			if(Input.GetKeyDown(KeyCode.P))
			{
				Mode = 2;
				
			}
			
			if(play)
			{
				
				// Runs on every HUD pass and undoes the disable that the menu screens apply.
				play.Active = true;
				
				// Alignment is set again here because the menu screens leave labels centred.
				GUI.skin.label.alignment = TextAnchor.UpperLeft;
				GUI.skin.label.fontSize =30;
				// Survival mode is marked by all three objective counts at 999 with no timer, and
				// it shows kills and score instead of objectives.
				if(game.objectiveFighter == 999 && game.objectiveCruiser == 999 && game.objectiveStation == 999 && !game.timer)
				{
					
					GUI.Label(new Rect(20,20, 200, 100), "Kills " + game.Killed.ToString());
					GUI.Label(new Rect(20,60, 200, 100), "Score " + game.Score.ToString());
				}
				else
				{
					
					GUI.Label(new Rect(20,20, 200, 100), "Objectives:");

					// Each listed objective moves down 20 pixels, so the first one shown sits at y
					// 60 and the next at 80; objectives with a count of 0 are left out.
					int line = 20;
					GUI.skin.label.fontSize =14;

					if(game.objectiveFighter > 0)
					{
						line += 20;
						GUI.Label(new Rect(12,20 + line, 300, 100), "Destroy enemy fighters: " + game.killedFighter.ToString() + "/" + game.objectiveFighter.ToString());
					}
					if(game.objectiveCruiser > 0)
					{
						line += 20;
						GUI.Label(new Rect(12,20 + line, 300, 100), "Destroy enemy cruisers: " + game.killedCruiser.ToString() + "/" + game.objectiveCruiser.ToString());
					}
					if(game.objectiveStation > 0)
					{
						line += 20;
						GUI.Label(new Rect(12,20 + line, 300, 100), "Destroy enemy station: " + game.killedStation.ToString() + "/" + game.objectiveStation.ToString());
					}
					if(game.timer)
					{
						line += 20;
						GUI.Label(new Rect(12,20 + line, 300, 100), "Help will arrive in: " + game.time.ToString());
					}
				}
				
					GUI.skin.label.fontSize = 16;
				// The current weapon's icon is drawn large at the bottom, and the other three are
				// stacked above it in ring order. With weapon 2 current, the column reads 2, then
				// 3, 0, 1 going up, so WeaponLists needs at least four entries.
				if(weapon.WeaponLists[weapon.CurrentWeapon].Icon)
				{
					if(weapon.WeaponLists[weapon.CurrentWeapon] == weapon.WeaponLists[0])
					{
						
						GUI.DrawTexture(new Rect(10, Screen.height - 100, 80, 80), weapon.WeaponLists[0].Icon);
						
						GUI.DrawTexture(new Rect(10, Screen.height - 160 , 60, 60), weapon.WeaponLists[1].Icon);
						GUI.DrawTexture(new Rect(10, Screen.height - 220 , 60, 60), weapon.WeaponLists[2].Icon);
						GUI.DrawTexture(new Rect(10, Screen.height - 280 , 60, 60), weapon.WeaponLists[3].Icon);
					}
					else if(weapon.WeaponLists[weapon.CurrentWeapon] == weapon.WeaponLists[1])
					{
						
						GUI.DrawTexture(new Rect(10, Screen.height - 100, 80, 80), weapon.WeaponLists[1].Icon);
						
						GUI.DrawTexture(new Rect(10, Screen.height - 160, 60, 60), weapon.WeaponLists[2].Icon);
						GUI.DrawTexture(new Rect(10, Screen.height - 220, 60, 60), weapon.WeaponLists[3].Icon);
						GUI.DrawTexture(new Rect(10, Screen.height - 280, 60, 60), weapon.WeaponLists[0].Icon);
					}
					
					else if(weapon.WeaponLists[weapon.CurrentWeapon] == weapon.WeaponLists[2])
					{
						GUI.DrawTexture(new Rect(10, Screen.height - 100, 80, 80), weapon.WeaponLists[2].Icon);
						
						GUI.DrawTexture(new Rect(10, Screen.height - 160, 60, 60), weapon.WeaponLists[3].Icon);
						GUI.DrawTexture(new Rect(10, Screen.height - 220, 60, 60), weapon.WeaponLists[0].Icon);
						GUI.DrawTexture(new Rect(10, Screen.height - 280, 60, 60), weapon.WeaponLists[1].Icon);
					}
					else if(weapon.WeaponLists[weapon.CurrentWeapon] == weapon.WeaponLists[3])
					{
						GUI.DrawTexture(new Rect(10, Screen.height - 100, 80, 80), weapon.WeaponLists[3].Icon);
						
						GUI.DrawTexture(new Rect(10, Screen.height - 160, 60, 60), weapon.WeaponLists[0].Icon);
						GUI.DrawTexture(new Rect(10, Screen.height - 220, 60, 60), weapon.WeaponLists[1].Icon); GUI.DrawTexture(new Rect(10, Screen.height - 280, 60, 60), weapon.WeaponLists[2].Icon);
						
					}
					
				
				}
				
			  
			   // An empty magazine that is still reloading shows progress as (1 −
			   // ReloadingProcess) × 100 rounded down, so 0.25 shows 75%. Otherwise the ammo count
			   // is shown, and weapons with InfinityAmmo show neither.
			   if(weapon.WeaponLists[weapon.CurrentWeapon].Ammo <= 0 && weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess>0)
			   {
				
				if(!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
				{
					GUI.Label(new Rect(90, Screen.height - 100 , 200, 30), Mathf.Floor(( 1 - weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess) * 100) + "%");
					
				}
			   }
			   else
			   {
				   if(!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
						GUI.Label(new Rect(90, Screen.height - 100, 200, 30), weapon.WeaponLists[weapon.CurrentWeapon].Ammo.ToString());
			  
			   }
				
				
				
				
				
				
				
				GUI.skin.label.alignment = TextAnchor.UpperLeft;
				GUI.Label(new Rect(20, Screen.height - 25, 250, 30), "R Mouse : Switch Guns");
				
				
				GUI.skin.label.alignment = TextAnchor.UpperRight;
				GUI.Label(new Rect(Screen.width - 270, Screen.height - 25, 250, 30), "Press P to Pause");
				
			}
			else
			{
				// Without a player, the HUD looks for one on each pass and caches its
				// WeaponController once it is found.
				play = (PlayerController)FindObjectOfType(typeof(PlayerController));
				if(play) weapon = play.GetComponent<WeaponController>();
			}
			break;
			// Game over
		case 1:
			if(play)
			{
				play.Active = false;
			}
			MouseLock.MouseLocked = 	false;
			
			// Freezes the game behind this screen; Main menu sets timeScale back to 1 before
			// loading, and Restart leaves that to Start in the reloaded scene.
			Time.timeScale = 0;
			
			GUI.Box(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), tex1);
			
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			
			
			GUI.DrawTexture(new Rect(Screen.width / 2 - Logo.width/ 2, Screen.height / 2 - 150, Logo.width, Logo.height), Logo);
			
			if(GUI.Button(new Rect(Screen.width / 2-160, Screen.height / 2 + 100, 300, 40), "Restart"))
			{
				Application.LoadLevel(Application.loadedLevelName);
				
			}
			
			// Survival mode reloads the stored bests, saves a new best if there is one, and shows
			// the total.
			if(game.objectiveFighter == 999 && game.objectiveCruiser == 999 && game.objectiveStation == 999 && !game.timer)
			{
				
				if(setA || setO || setT){
					scoresSaved = true;
				}
				if(!notLoadedA && !notLoadedO && !notLoadedT)scoresLoaded = true;
				
				// Bests are reloaded on each pass before the save, so SaveBestScore compares
				// against the stored values.
				LoadScores();
				if(!scoresSaved)SaveBestScore();
				if(!notLoadedT && !notLoadedO && !notLoadedA)
				{
					scoresLoaded = true;
					scoresSaved = true;
					// The total adds the stored bests of all three planets, not just this run:
					// 1500 + 800 + 0 shows 2300.
					GUI.Label(new Rect(0, Screen.height / 2 + 10, Screen.width, 30), " Your Total Score: " + (sA + sT + sO));
				}
				else if(notLoadedT || notLoadedO || notLoadedA)GUI.Label(new Rect(0, Screen.height / 2 + 10 , Screen.width, 30), "Loading Your Score...");

				// Flushes PlayerPrefs to disk on every pass of this screen.
				PlayerPrefs.Save();
			if(GUI.Button(new Rect(Screen.width / 2-160, Screen.height / 2 + 150, 300, 40), "Main menu"))
			{
				Time.timeScale = 1;
				Application.LoadLevel("Mainmenu");
				
			}
			}
			else
			{	
				// A failed campaign run offers Restart and a return to the main menu.
				GUI.Label(new Rect(0, Screen.height / 2 + 10, Screen.width, 30), "Game Over" );
				
				if(GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 +100, 300, 40), "Main menu"))
				{
					Time.timeScale = 1;
					Application.LoadLevel("Mainmenu");
					
				}
			}
			break;
			// Pause menu
		case 2:
			if(play)
			{
				play.Active = false;
			}
			MouseLock.MouseLocked = false;
			Time.timeScale = 0;
			
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			GUI.Box(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), tex1);
			
			
			
			GUI.DrawTexture(new Rect(Screen.width / 2 - Logo.width/ 2, Screen.height / 2 - 150, Logo.width, Logo.height), Logo);
			
			// Resume is the only button that goes back to the HUD, and it must reset timeScale
			// because this screen froze it.
			if(GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2, 300, 40), "Resume"))
			{
				Mode = 0;
				Time.timeScale = 1;
			}
			
			// Instructions and Settings keep time frozen, and their Back buttons return to this
			// screen.
			if(GUI.Button(new Rect(Screen.width / 2-150, Screen.height / 2 + 50, 300, 40), "Instructions"))
			{
				Mode = 5;
				
			}
			if(GUI.Button(new Rect(Screen.width / 2-150, Screen.height / 2 + 100, 300, 40), "Settings"))
			{
				Mode = 4;
				
			}
			if(GUI.Button(new Rect(Screen.width / 2-150, Screen.height / 2 + 150, 300, 40), "Quit to Main Menu"))
			{
				Time.timeScale = 1;
				Mode = 0;
				Application.LoadLevel("Mainmenu");
			}
			
			break;
		case 3:
			if(play)
			{
				play.Active = false;
			}
			MouseLock.MouseLocked = false;
			Time.timeScale = 0;
			
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			
			
			GUI.Box(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), tex1);
			
			
			
			// Needs skin assigned with at least three custom styles, because it uses index 2
			// directly.
			GUI.Label(new Rect(0, Screen.height / 2 + 10, Screen.width, 30), "Well done, pilot!", skin.customStyles[2]);
			
			GUI.DrawTexture(new Rect(Screen.width / 2 - misComplete.width/ 2, Screen.height / 2 - 150, misComplete.width, misComplete.height), misComplete);
			
			// The next scene name is built from the number and the planet: nextLevel 3 on Osiris
			// loads 3_mission_Osiris. An unmatched planet name loads nothing.
			if(nextLevel !=0)
			{
				if(GUI.Button(new Rect(Screen.width / 2  - 150, Screen.height / 2 +50, 300, 40), "Next Mission"))
				{
					if(planet == string.Empty) Application.LoadLevel(nextLevel.ToString() + "_mission");
					else if(planet == "Osiris") Application.LoadLevel(nextLevel.ToString() + "_mission_Osiris");
					else if(planet == "Aberdeen") Application.LoadLevel(nextLevel.ToString() + "_mission_Aberdeen");
					
				}
				if(GUI.Button(new Rect(Screen.width / 2  - 150, Screen.height / 2 +100, 300, 40), "Main menu"))
				{
					Time.timeScale = 1;
					Application.LoadLevel("Mainmenu");
				}
			}
			else if(nextLevel == 0)
			{
				// On the last mission, the planet's IntroManager flag is set on every pass this
				// screen is drawn, before any button press, and the button leads to the planet's
				// ending scene.
				if(planet == string.Empty)
				{
		
					IntroManager.Terre = true;
					if(GUI.Button(new Rect(Screen.width / 2  - 150, Screen.height / 2 +50, 300, 40), "Main menu"))
					{
						Time.timeScale = 1;
						Application.LoadLevel("EndGame_Terre");
						
					}
				}
				
				else if(string.Equals(planet , "Osiris"))
				{
			
					IntroManager.Osiris = true;
					if(GUI.Button(new Rect(Screen.width / 2  - 150, Screen.height / 2 +50, 300, 40), "Main menu"))
					{
						Time.timeScale = 1;
						Application.LoadLevel("EndGame_Osiris");
						
					}
				}
				
				
				
				else if( planet == "Aberdeen")
				{
			
					IntroManager.Aberdeen = true;
					if(GUI.Button(new Rect(Screen.width / 2  - 150, Screen.height / 2 +50, 300, 40), "Main menu"))
					{
						Time.timeScale = 1;
						Application.LoadLevel("EndGame_Aberdeen");
						
					}
				}
				
			}
			break;
		case 4:
			
			if(play)
			{
				play.Active = false;
			}
			MouseLock.MouseLocked = false;
			Time.timeScale = 0;
			
			GUI.Box(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), tex1);
			
			
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			GUI.DrawTexture(new Rect(Screen.width / 2 - Logo.width/ 2, Screen.height / 2 - 150, Logo.width, Logo.height), Logo);
			if(GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2, 300, 40), "Switch Fullscreen"))
			{
				Screen.fullScreen = !Screen.fullScreen;
			}
			GUI.Label(new Rect(0, Screen.height / 2 + 50, Screen.width, 48), "Sound Settings");
			// The value goes to AudioListener.volume on every pass, so it takes effect while
			// dragging, and 0 silences all audio.
			hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width / 2-50, Screen.height / 2 + 100, 100, 30), hSliderValue, 0.0f, 1.0f); 
			AudioListener.volume = hSliderValue;
			if(GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 150, 300, 40), "Back"))
			{
				// Back returns to the pause screen, which keeps time frozen.
				Mode = 2;
			}
			break;
			
		case 5:
			
			if(play)
			{
				play.Active = false;
			}
			MouseLock.MouseLocked = false;
			Time.timeScale = 0;
			
			GUI.Box(new Rect(-10, -10, Screen.width + 20, Screen.height + 20), tex1);
			
			
			GUI.skin.label.alignment = TextAnchor.UpperCenter;
			GUI.DrawTexture(new Rect(Screen.width / 2 - Logo.width/ 2, Screen.height / 2 - 150, Logo.width, Logo.height), Logo);
			GUI.Label(new Rect(0, Screen.height / 2, Screen.width, 48), "Press Left Mouse Button to shoot.");
			GUI.Label(new Rect(0, Screen.height / 2 + 20, Screen.width, 48), "Press Right Mouse Button to change weapon.");
			GUI.Label(new Rect(0, Screen.height / 2 + 40, Screen.width, 48), "Use W A S D Buttons to move.");
			GUI.Label(new Rect(0, Screen.height / 2 + 60, Screen.width, 48), "In the Campaign Mode your objective is written in the top-left corner.");
			GUI.Label(new Rect(0, Screen.height / 2 + 80, Screen.width, 48), "In the Survival Mode your score is written in the top-left corner.");
			// Back returns to the pause screen rather than to the HUD.
			if(GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 150, 300, 40), "Back"))
			{
				Mode = 2;
			}
			break;
		}
	}
}
