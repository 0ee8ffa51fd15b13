// The engine's scenes, which the project doesn't hold, built in code; the art is blank placeholders.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Survival is indexed like Planets, but its first entry is a scene name of its own
	/// ("Invasion") rather than a planet.
	/// </summary>
	static readonly string[] Planets = { "Terre", "Osiris", "Aberdeen" };
	static readonly string[] Survival = { "Invasion", "Osiris", "Aberdeen" };

	static Texture2D Art(string name) => new Texture2D(64, 64) { name = name };

	static GUISkin Skin() => new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };

	public static void Build(string name)
	{
		if (name == "Mainmenu")
		{
			var menu = new GameObject("Menu").AddComponent<Mainmeu>();
			menu.skin = Skin();
			menu.Logo = Art("Logo");
			menu.Choose_Planet_Campaign = Chooser(menu, true);
			menu.Choose_Planet_Free_Game = Chooser(menu, false);
			return;
		}
		// Scenes built here are "Invasion", "Osiris", "Aberdeen" and "1_mission" to "3_mission",
		// each mission optionally followed by "_Osiris" or "_Aberdeen"; any other name, such as
		// "EndGame_Osiris", leaves the scene empty.
		int survival = System.Array.IndexOf(Survival, name);
		var mission = Regex.Match(name, "^([123])_mission(?:_(Osiris|Aberdeen))?$");
		if (survival < 0 && !mission.Success) return;

		var game = new GameObject("Game");
		var manager = game.AddComponent<GameManager>();
		var ui = game.AddComponent<GameUI>();
		ui.skin = Skin();
		ui.Logo = Art("Logo");
		ui.misComplete = Art("misComplete");
		ui.tex1 = Art("tex1");
		if (survival >= 0)
		{
			// "Invasion" gets an empty planet; the other two survival scenes use their own name as
			// the planet.
			ui.planet = survival == 0 ? "" : name;
			// Objectives of 999 kills are out of reach, so a survival game never completes and
			// ends only when the player's plane is lost.
			manager.objectiveFighter = manager.objectiveCruiser = manager.objectiveStation = 999;
		}
		else
		{
			ui.planet = mission.Groups[2].Value;
			// For example, "2_mission_Osiris" gives planet "Osiris", currentLevel 2 and nextLevel
			// 3, while "3_mission" gives an empty planet and nextLevel 0.
			ui.currentLevel = int.Parse(mission.Groups[1].Value);
			ui.nextLevel = ui.currentLevel < 3 ? ui.currentLevel + 1 : 0;
			// Mission 1 asks for 3 fighters, mission 2 is a 30-second timer, and mission 3 asks
			// for one cruiser and one station.
			if (ui.currentLevel == 1) manager.objectiveFighter = 3;
			else if (ui.currentLevel == 2) { manager.timer = true; manager.time = 30; }
			else manager.objectiveCruiser = manager.objectiveStation = 1;
		}

		var player = new GameObject("Player");
		player.AddComponent<Plane_Player>();
		player.AddComponent<PlayerController>();
		player.AddComponent<FlightOnDead>();
		// The rocket starts with a reload a quarter left to go, which the tests expect the HUD to
		// show as "75%".
		player.AddComponent<WeaponController>().WeaponLists = new[]
		{
			new Weapon { Icon = Art("gun"), InfinityAmmo = true },
			new Weapon { Icon = Art("rocket"), Ammo = 0, ReloadingProcess = 0.25f },
			new Weapon { Icon = Art("missile"), Ammo = 12 },
			new Weapon { Icon = Art("laser"), Ammo = 40 },
		};
		// Each scene gets five AI fighters, two cruisers and one station; only the fighters carry
		// Plane_AI.
		for (int i = 0; i < 5; i++)
		{
			var fighter = new GameObject("Fighter");
			fighter.AddComponent<Plane_AI>();
			Enemy(fighter, "fighter").fighter = true;
		}
		Enemy(new GameObject("Cruiser"), "cruiser");
		Enemy(new GameObject("Cruiser"), "cruiser");
		Enemy(new GameObject("Station"), "station");
	}

	static EnemyDead Enemy(GameObject plane, string type)
	{
		var enemy = plane.AddComponent<EnemyDead>();
		enemy.type = type;
		return enemy;
	}

	static GameObject Chooser(Mainmeu menu, bool campaign)
	{
		var chooser = new GameObject(campaign ? "Choose_Planet_Campaign" : "Choose_Planet_Free_Game");
		var buttons = chooser.AddComponent<PlanetChooser>();
		buttons.menu = menu;
		buttons.campaign = campaign;
		// Choosers start inactive, so the host skips their OnGUI until the menu activates one.
		chooser.SetActive(false);
		return chooser;
	}

	// The chooser's planet buttons.
	public class PlanetChooser : MonoBehaviour
	{
		public Mainmeu menu;
		public bool campaign;

		void OnGUI()
		{
			// All buttons share one Rect; a button reports a press when the host's click text
			// equals the planet's name.
			foreach (var planet in Planets)
				if (GUI.Button(new Rect(300, 0, 200, 40), planet))
				{
					if (campaign) menu.Campaign(planet);
					else menu.FreeGame(planet);
				}
		}
	}

	/// <summary>
	/// Gives the first matching component on an active object, or null.
	/// </summary>
	public static T Find<T>() where T : Object => (T)Object.FindObjectOfType(typeof(T));

	// The enemies of that type in the scene.
	public static EnemyDead[] Enemies(string type) =>
		Host.Objects.Select(o => o.GetComponent<EnemyDead>()).Where(e => e && e.type == type).ToArray();
}
