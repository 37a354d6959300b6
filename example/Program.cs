// Starts the game in the menu and runs one 0.1 s frame for each line of standard input; its words
// are the buttons and keys down in that frame. After each frame it prints the scene's state and the
// objects that appeared (+) or were destroyed (-).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main () {
		Scenes.Build (0);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			var before = Engine.objects.ToList ();
			var loaded = Engine.Step (.1f, line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			var changes = Engine.objects.Except (before).Where (o => o.activeSelf).Select (o => " +" + o.name)
				.Concat (before.Except (Engine.objects).Select (o => " -" + o.name)).ToList ();
			if (loaded) {
				Scenes.Build (Application.loadedLevel);
				changes.Clear ();
			}
			Console.WriteLine (State () + string.Concat (changes));
		}
	}

	static string State () {
		var menu = GameObject.Find ("Main Camera").GetComponent<MenuScreen> ();
		if (menu != null) {
			var camera = menu.transform.position;
			return "scene=0 selected=" + menu.selected + " view=" + menu.view + " camera x=" + F (camera.x) + " y=" + F (camera.y) + " volume=" + F (AudioListener.volume);
		}
		var player = GameObject.Find ("Player");
		var health = player.GetComponent<PlayerHealth> ();
		return "scene=" + Application.loadedLevel + " x=" + F (player.transform.position.x) + " y=" + F (player.transform.position.y)
			+ " velocity y=" + F (player.GetComponent<Rigidbody2D> ().velocity.y) + " health=" + health.currentHealth + " points=" + health.currentPoints
			+ " running=" + player.GetComponent<PlayerMovement> ().running + " volume=" + F (AudioListener.volume);
	}

	static string F (float value) {
		return value.ToString ("0.##", CultureInfo.InvariantCulture);
	}
}
