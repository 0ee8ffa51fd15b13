// The start: plays the engine's part in a console. Each line read is what the player does in one
// frame; after it the frame's screen and a status line are printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

Host.BuildScene = Scenes.Build;
Host.Load("Mainmenu");
var shotDown = new HashSet<EnemyDead>();
string line = "";
while (!Host.Quitting && line != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	string verb = words.FirstOrDefault(), arg = string.Join(' ', words.Skip(1));
	int frames = 1;
	var player = Scenes.Find<PlayerManager>();
	switch (verb)
	{
		case "click": Host.Click = arg; break;
		case "key": Host.Key = Enum.TryParse(arg, out KeyCode key) ? key : null; break;
		case "slide": Host.Slide = float.Parse(arg, CultureInfo.InvariantCulture); break;
		case "weapon": if (player) player.GetComponent<WeaponController>().CurrentWeapon = int.Parse(arg); break;
		case "wait": frames = int.Parse(arg); break;
		case "crash": if (player) player.GetComponent<FlightOnDead>().OnDead(null); break;
		case "kill":
			// Takes the first enemy of that type not yet shot down here: an enemy killed by
			// another AI plane can stay in the scene, and the set keeps the same one from being
			// picked again.
			var enemy = Scenes.Enemies(words[1]).FirstOrDefault(e => !shotDown.Contains(e));
			if (enemy == null) break;
			// With a third word the killer is the first AI plane that is not the target; otherwise
			// it is the player's plane, or null once that plane is gone.
			var killer = words.Length < 3 ? player?.gameObject
				: Host.Objects.FirstOrDefault(o => o.GetComponent<AIController>() && o != enemy.gameObject);
			shotDown.Add(enemy);
			enemy.OnDead(killer);
			break;
	}
	for (int i = 0; i < frames; i++) Host.Frame();
	Console.WriteLine(string.Join(" | ", Host.Drawn));
	Console.WriteLine($"-- level {Application.loadedLevelName}, timeScale {Time.timeScale}, volume {AudioListener.volume}, fullScreen {Screen.fullScreen}");
	line = Console.ReadLine();
}
