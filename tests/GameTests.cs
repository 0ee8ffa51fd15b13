using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scenes are the example's; frames run by the stand-in's player loop.
public class GameTests
{
	public GameTests()
	{
		// xUnit makes a new instance for each test, so every test gets its own prefs file and
		// stored scores don't carry over.
		PlayerPrefs.Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Host.BuildScene = Scenes.Build;
	}

	/// <summary>
	/// Host.Frame clears Click when it ends, so a click lasts for one frame only.
	/// </summary>
	static void Frame(string click = null)
	{
		Host.Click = click;
		Host.Frame();
	}

	/// <summary>
	/// One frame after loading runs each behaviour's Start and Update and fills Host.Drawn with the
	/// first screen.
	/// </summary>
	static GameUI Play(string level)
	{
		Host.Load(level);
		Frame();
		return Scenes.Find<GameUI>();
	}

	static GameObject Player => Scenes.Find<PlayerManager>().gameObject;

	static Mainmeu MainMenu()
	{
		Host.Load("Mainmenu");
		Frame();
		return Scenes.Find<Mainmeu>();
	}

	[Fact]
	public void MainMenuLogsTheBestScoreAndSwitchesChoosers()
	{
		// The menu writes the best score to the console, which the StringWriter captures.
		PlayerPrefs.SetInt("TerreScore", 1200);
		var log = new StringWriter();
		Console.SetOut(log);
		var menu = MainMenu();
		Assert.Contains("1200", log.ToString());
		Frame("Campaign");
		Assert.True(menu.Choose_Planet_Campaign.activeSelf && !menu.Choose_Planet_Free_Game.activeSelf);
		Frame("Survival");
		Assert.True(menu.Choose_Planet_Free_Game.activeSelf && !menu.Choose_Planet_Campaign.activeSelf);
		Frame("Quit");
		Assert.True(Host.Quitting);
	}

	[Fact]
	public void CampaignLoadsThePlanetsFirstMission()
	{
		var menu = MainMenu();
		// An unknown planet leaves no level pending; a known one is loaded at the end of the next
		// frame.
		menu.Campaign("Pluto");
		Assert.Null(Host.PendingLevel);
		menu.Campaign("Osiris");
		Frame();
		Assert.Equal("1_mission_Osiris", Application.loadedLevelName);
	}

	[Fact]
	public void SurvivalLoadsThePlanetsScene()
	{
		var menu = MainMenu();
		menu.FreeGame("Pluto");
		Assert.Null(Host.PendingLevel);
		menu.FreeGame("Terre");
		Frame();
		Assert.Equal("Invasion", Application.loadedLevelName);
	}

	[Fact]
	public void HudShowsObjectivesWeaponsAndAmmo()
	{
		Play("3_mission");
		Assert.True(Scenes.Find<PlayerController>().Active);
		// Weapon icons are drawn starting with the current weapon, so switching to the rocket
		// lists it first.
		Assert.Equal(new[] { "Objectives:", "Destroy enemy cruisers: 0/1", "Destroy enemy station: 0/1", "<gun>", "<rocket>", "<missile>", "<laser>", "R Mouse : Switch Guns", "Press P to Pause" }, Host.Drawn);
		Play("2_mission");
		Assert.Contains("Help will arrive in: 29", Host.Drawn);
		var weapons = Scenes.Find<WeaponController>();
		weapons.CurrentWeapon = 1;
		Frame();
		Assert.Equal(new[] { "<rocket>", "<missile>", "<laser>", "<gun>", "75%" }, Host.Drawn.Skip(2).Take(5));
		weapons.CurrentWeapon = 3;
		Frame();
		Assert.Equal(new[] { "<laser>", "<gun>", "<rocket>", "<missile>", "40" }, Host.Drawn.Skip(2).Take(5));
		var ui = Play("Osiris");
		Assert.Equal(new[] { "Kills 0", "Score 0" }, Host.Drawn.Take(2));
		// This part has no assert: it only checks that drawing the HUD with the player's plane
		// gone completes without throwing.
		Player.GetComponent<FlightOnDead>().OnDead(null);
		ui.OnGUI();
	}

	[Fact]
	public void OnlyThePlayersFighterKillsCountButCruisersAlwaysCount()
	{
		Play("1_mission");
		var game = Scenes.Find<GameManager>();
		var fighters = Scenes.Enemies("fighter");
		// A fighter killed by another AI plane is destroyed but not counted, while the cruiser's
		// kill counts even though the cruiser stays in the scene.
		fighters[0].OnDead(Player);
		fighters[1].OnDead(fighters[2].gameObject);
		var cruiser = Scenes.Enemies("cruiser")[0];
		cruiser.OnDead(fighters[2].gameObject);
		Assert.False(fighters[0] || fighters[1]);
		Assert.True(cruiser);
		Assert.Equal((1, 1, 2, 500), (game.killedFighter, game.killedCruiser, game.Killed, game.Score));
	}

	[Fact]
	public void MissionEndsWhenObjectivesAreReachedOrHelpArrives()
	{
		var ui = Play("1_mission");
		var fighters = Scenes.Enemies("fighter");
		fighters[0].OnDead(Player);
		fighters[1].OnDead(Player);
		Frame();
		Assert.Equal(0, ui.Mode);
		fighters[2].OnDead(Player);
		Frame();
		Assert.Equal(3, ui.Mode);

		ui = Play("2_mission");
		// Trace of the timer: 30 becomes 29 after Play's frame and 2 after these 27 frames. The P
		// frame still takes it to 1, because deltaTime is fixed at the start of the frame, before
		// the pause. The paused frames and the Resume frame add 0, and the last frame reaches 0,
		// which completes the mission.
		for (int i = 0; i < 27; i++) Frame();
		Host.Key = KeyCode.P;
		Frame();
		for (int i = 0; i < 5; i++) Frame();
		Assert.Equal(2, ui.Mode);
		Frame("Resume");
		Frame();
		Assert.Equal(3, ui.Mode);

		// Killing every fighter does not end a survival game; only losing the player's plane does.
		ui = Play("Aberdeen");
		foreach (var fighter in Scenes.Enemies("fighter")) fighter.OnDead(Player);
		Frame();
		Assert.Equal(0, ui.Mode);
		Player.GetComponent<FlightOnDead>().OnDead(null);
		Frame();
		Assert.Equal(1, ui.Mode);
	}

	[Fact]
	public void PauseMenuFreezesAndQuitsToTheMainMenu()
	{
		var ui = Play("1_mission");
		// Set explicitly because the static may have been changed by an earlier test.
		MouseLock.MouseLocked = true;
		Host.Key = KeyCode.P;
		Frame();
		Frame();
		Assert.Equal((2, 0f, false, false), (ui.Mode, Time.timeScale, Scenes.Find<PlayerController>().Active, MouseLock.MouseLocked));
		Frame("Resume");
		Assert.Equal((0, 1f), (ui.Mode, Time.timeScale));
		Host.Key = KeyCode.P;
		Frame();
		Frame("Quit to Main Menu");
		Assert.Equal((1f, "Mainmenu"), (Time.timeScale, Application.loadedLevelName));
	}

	[Fact]
	public void SettingsSetVolumeAndFullscreen()
	{
		var ui = Play("1_mission");
		// Mode 4 is the settings screen; the slide value applies to the volume slider for this
		// frame only.
		ui.Mode = 4;
		bool fullScreen = Screen.fullScreen;
		Host.Slide = 0.3f;
		Frame("Switch Fullscreen");
		Assert.Equal((0.3f, !fullScreen), (AudioListener.volume, Screen.fullScreen));
		Frame("Back");
		Assert.Equal(2, ui.Mode);
	}

	[Fact]
	public void InstructionsShowTheControls()
	{
		var ui = Play("1_mission");
		ui.Mode = 2;
		Frame("Instructions");
		Frame();
		Assert.Contains("Use W A S D Buttons to move.", Host.Drawn);
		Frame("Back");
		Assert.Equal(2, ui.Mode);
	}

	[Fact]
	public void SurvivalGameOverSavesOnlyAHigherBest()
	{
		PlayerPrefs.SetInt("TerreScore", 1000);
		PlayerPrefs.SetInt("OsirisScore", 100);
		PlayerPrefs.SetInt("AberdeenScore", 10);
		Play("Osiris");
		Scenes.Enemies("fighter")[0].OnDead(Player);
		Player.GetComponent<FlightOnDead>().OnDead(null);
		Frame();
		// The expected total, 1260, equals the sum of the three stored bests once Osiris's best
		// becomes 250 (1000 + 250 + 10).
		Assert.Contains(" Your Total Score: 1260", Host.Drawn);
		Assert.Equal(0f, Time.timeScale);
		Frame("Restart");
		Frame();
		Player.GetComponent<FlightOnDead>().OnDead(null);
		Frame();
		// The second game scores 0 and does not replace the saved 250.
		Assert.Equal((250, "Osiris"), (PlayerPrefs.GetInt("OsirisScore"), Application.loadedLevelName));
		Assert.Contains(" Your Total Score: 1260", Host.Drawn);
		Frame("Main menu");
		Assert.Equal((1f, "Mainmenu"), (Time.timeScale, Application.loadedLevelName));
	}

	[Fact]
	public void CampaignGameOverOffersTheMainMenu()
	{
		Play("1_mission_Aberdeen");
		Player.GetComponent<FlightOnDead>().OnDead(null);
		Frame();
		Assert.Equal(new[] { "Game Over", "[Main menu]" }, Host.Drawn.TakeLast(2));
		Frame("Main menu");
		Assert.Equal((1f, "Mainmenu"), (Time.timeScale, Application.loadedLevelName));
	}

	[Fact]
	public void MissionCompleteLeadsToTheNextMissionOrTheEnding()
	{
		var ui = Play("1_mission_Osiris");
		ui.Mode = 3;
		Frame();
		Assert.Contains("Well done, pilot!", Host.Drawn);
		Frame("Next Mission");
		Assert.Equal("2_mission_Osiris", Application.loadedLevelName);
		ui = Play("2_mission_Osiris");
		ui.Mode = 3;
		Frame();
		Frame("Main menu");
		Assert.Equal((1f, "Mainmenu"), (Time.timeScale, Application.loadedLevelName));
		// Reset first because the static may already be set by an earlier test; completing mission
		// 3 sets it, and "Main menu" then loads the ending scene, which Scenes.Build leaves empty.
		IntroManager.Osiris = false;
		ui = Play("3_mission_Osiris");
		ui.Mode = 3;
		Frame();
		Assert.True(IntroManager.Osiris);
		Frame("Main menu");
		Assert.Equal((1f, "EndGame_Osiris"), (Time.timeScale, Application.loadedLevelName));
	}

	[Fact]
	public void PlaneMarkersBringTheirControllers()
	{
		Assert.True(new GameObject().AddComponent<Plane_Player>().GetComponent<PlayerManager>());
		Assert.True(new GameObject().AddComponent<Plane_AI>().GetComponent<AIController>());
	}
}
