// The game's scenes, built in code as the editor would: scene 0 is the menu, and one small level
// serves scenes 1 to 3.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Clearing first empties the engine's object list, overlap set and pending load, so
	/// GameObject.Find and the overlap checks never see the previous scene's objects.
	/// </summary>
	public static void Build (int level) {
		Engine.Clear ();
		if (level == 0)
			Menu ();
		else
			Level ();
	}

	static void Menu () {
		var camera = new GameObject ("Main Camera");
		// Program.State looks up "Main Camera" and reads its MenuScreen; the level's camera has
		// none, so State reports the player instead.
		camera.AddComponent<MenuScreen> ();
		camera.AddComponent<MainMenuScript> ();
		// The views sit 20 units from the main menu: level select to the right, options to the
		// left and credits below.
		Place ("MainMenu", 0, 0);
		Place ("LevelSelect", 20, 0);
		Place ("CreditsView", 0, -20);
		Place ("OptionsView", -20, 0);
		foreach (var name in new[] { "Play", "Options", "Credits", "CreditsBack", "LevelOne", "LevelTwo", "LevelThree", "LevelBack", "SoundHigh", "SoundMid", "SoundLow", "OptionsBack" })
			new GameObject (name).AddComponent<Animator> ();
	}

	// The player runs right along the ground past a coin, a crate, a heart, a second crate, a
	// block that stays and a sign, to the finish.
	static void Level () {
		// A 1 by 2 box centred at y=1 spans y 0 to 2, standing on the ground's top edge: the
		// ground is centred at y=-1 and 2 high, so it spans -2 to 0.
		var player = Box ("Player", 0, 1, 1, 2);
		player.tag = "Player";
		player.AddComponent<Animator> ();
		player.AddComponent<Rigidbody2D> ();
		var movement = player.AddComponent<PlayerMovement> ();
		movement.slash = Prefab ("Slash", .3f);
		movement.slash.tag = "sword";
		movement.slash.AddComponent<BoxCollider2D> ().size = new Vector2 (3, 3);
		movement.deathSkull = Prefab ("Skull", 0);
		var health = player.AddComponent<PlayerHealth> ();
		health.player = player;
		health.blood = Prefab ("Blood", 1);
		health.blood.AddComponent<ParticleParent> ();
		for (int i = 1; i <= 3; i++)
			Place ("Heart" + i, i, 9);
		Place ("Point Text", 5, 9).AddComponent<Text> ();
		new GameObject ("Main Camera").AddComponent<CameraMovement> ();
		// Centred at x=50 and 120 wide, the ground spans x -10 to 110; layer 8 lets a raycast
		// whose mask includes bit 8 hit it.
		Box ("Ground", 50, -1, 120, 2).layer = LayerMask.NameToLayer ("GroundLayer");
		var gibs = Prefab ("Gibs", .5f);
		var heartGibs = Prefab ("HeartGibs", .5f);
		Pickup ("Coin", 8, false, gibs, heartGibs);
		Terrain ("Crate", 12, true, gibs);
		Pickup ("Heart", 19, true, gibs, heartGibs);
		Terrain ("Crate2", 22, true, gibs);
		Terrain ("Block", 25, false, gibs);
		var sign = Place ("Sign", 27, 1);
		var key = sign.AddComponent<DissapearOnKey> ();
		key.KeyDissipate = Prefab ("Puff", .5f);
		key.self = sign;
		// The 1-wide finish overlaps the 1-wide player once the player's x is within 1 of 30.
		var finish = Box ("Finish", 30, 2, 1, 4);
		var trigger = finish.AddComponent<TriggerScript> ();
		trigger.triggeredBy = "Player";
		trigger.triggerType = "Win";
		finish.AddComponent<DebugPosOnStart> ();
	}

	static GameObject Place (string name, float x, float y) {
		var o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, 0);
		return o;
	}

	static GameObject Box (string name, float x, float y, float width, float height) {
		var o = Place (name, x, y);
		o.AddComponent<BoxCollider2D> ().size = new Vector2 (width, height);
		return o;
	}

	// A prefab is kept inactive, out of play; a copy with a time removes itself that long after.
	static GameObject Prefab (string name, float time) {
		var o = new GameObject (name);
		// Being inactive keeps the prefab out of Step's behaviours, Find, raycasts and overlaps.
		o.SetActive (false);
		if (time > 0) {
			var timer = o.AddComponent<DestroySelfAfterTime> ();
			timer.time = time;
			// Instantiate points a copy's field that held the original at the copy, so each copy's
			// timer removes that copy.
			timer.self = o;
		}
		return o;
	}

	static void Pickup (string name, float x, bool isHeart, GameObject gibs, GameObject heartGibs) {
		var o = Place (name, x, 1);
		var pickup = o.AddComponent<PointScript> ();
		pickup.isHeart = isHeart;
		pickup.gibs = gibs;
		pickup.heartGibs = heartGibs;
		pickup.self = o;
	}

	static void Terrain (string name, float x, bool destroyable, GameObject gibs) {
		// A 1 by 1 box at y=0.5 rests on the ground, spanning y 0 to 1.
		var o = Box (name, x, .5f, 1, 1);
		var terrain = o.AddComponent<BreakableTerrain> ();
		terrain.destroyable = destroyable;
		terrain.gibs = gibs;
		terrain.self = o;
	}
}
