// One test for each job in the jobs list, run through the scenes the game builds, then the rules
// the jobs rest on. The stand-in's scene is static, so the tests run one at a time.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds a scene and steps it with Frame. Engine.Clear never resets Engine.time, so
/// destroy times are absolute and keep growing from test to test.
/// </summary>
public class GameTests {

	/// <summary>
	/// Steps the engine by 0.1 s with the named buttons and keys down. Returns true when a level
	/// was loaded during the frame, which also empties the scene.
	/// </summary>
	static bool Frame (params string[] down) {
		return Engine.Step (.1f, down);
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Frame ();
	}

	/// <summary>
	/// A frame is needed before the lookup because Engine.Step sends Awake and Start only to
	/// behaviours it sees in a frame.
	/// </summary>
	static MenuScreen Menu () {
		Scenes.Build (0);
		Frame ();
		return GameObject.Find ("Main Camera").GetComponent<MenuScreen> ();
	}

	static GameObject Player () {
		return GameObject.Find ("Player");
	}

	/// <summary>
	/// Like Menu, one frame after building scene 1 lets the player's behaviours run Awake and Start
	/// before the test reads them.
	/// </summary>
	static GameObject Level () {
		Scenes.Build (1);
		Frame ();
		return Player ();
	}

	// Runs until the player stands at x.
	static void RunTo (float x) {
		// The 0.2 offset is one frame's run, so the frame ends with the player at x.
		// Player_WinsAtTheFinishAndStops checks this at 29.2.
		Player ().transform.position = new Vector3 (x - .2f, 1, 0);
		Frame ();
	}

	static bool Swung () {
		// Except compares references, so a Slash left over from an earlier swing is not counted;
		// only one made in this frame is.
		var before = Engine.objects.ToList ();
		Frame ("Right");
		return Engine.objects.Except (before).Any (o => o.name == "Slash");
	}

	static int Count (string name) {
		// Inactive objects are skipped, as GameObject.Find skips them.
		return Engine.objects.Count (o => o.activeSelf && o.name == name);
	}

	// Each step is a key and the one button highlighted after it, which is the selected one, on the
	// shown panel; each frame the camera closes half its distance to that panel's anchor.
	static void Walk (MenuScreen menu, string steps) {
		var words = steps.Split (' ');
		for (int i = 0; i < words.Length; i += 2) {
			// The anchor is read before the key is pressed, from the panel shown at that moment.
			// For example, a camera at x 0 with the anchor at x 10 must end the frame at x 5.
			var anchor = GameObject.Find (anchors[(int)menu.view]).transform.position;
			var from = menu.transform.position;
			Frame (words[i]);
			Assert.Equal ((from.x + anchor.x) / 2, menu.transform.position.x, 3);
			Assert.Equal ((from.y + anchor.y) / 2, menu.transform.position.y, 3);
			// The stub's Animator flags stay set until cleared. A single lit name therefore also
			// proves the previous button's Selected was turned off.
			var lit = Engine.objects.Where (o => o.GetComponent<Animator> () != null && o.GetComponent<Animator> ().GetBool ("Selected"));
			Assert.Equal (new[] { words[i + 1] }, lit.Select (o => o.name));
			Assert.Equal (words[i + 1], menu.selected.ToString ());
			Assert.Equal (Panel (words[i + 1]), menu.view);
		}
	}

	// The panel a button stands on.
	static MenuScreen.CurrentView Panel (string button) {
		if (button.StartsWith ("Level"))
			return MenuScreen.CurrentView.Levels;
		if (button.StartsWith ("Sound") || button == "OptionsBack")
			return MenuScreen.CurrentView.Options;
		return button == "CreditsBack" ? MenuScreen.CurrentView.Credits : MenuScreen.CurrentView.Menu;
	}

	/// <summary>
	/// Indexed by (int)menu.view, so this order must match the numeric values of
	/// MenuScreen.CurrentView.
	/// </summary>
	static readonly string[] anchors = { "MainMenu", "LevelSelect", "CreditsView", "OptionsView" };

	// Right runs one action a press: Play opens its panel on LevelBack and stays there.
	[Fact]
	public void Menu_MovesWithinEachPanelAndLoadsTheLevels () {
		// The volume is lowered before the build, so the check below shows the menu's first frame
		// sets it back to 1.
		AudioListener.volume = .5f;
		var menu = Menu ();
		Assert.Equal (1, AudioListener.volume);
		// From LevelBack, three Ups reach LevelOne and three Downs come back. Right on LevelBack
		// returns to Play.
		Walk (menu, "Down Options Down Credits Up Options Up Play Right LevelBack Up LevelThree Up LevelTwo Up LevelOne Down LevelTwo Down LevelThree Down LevelBack Right Play");
		Walk (menu, "Down Options Right OptionsBack Up SoundLow Right SoundLow");
		// The three sound buttons set 0.25, 0.75 and 1.
		Assert.Equal (.25f, AudioListener.volume);
		Walk (menu, "Up SoundMid Right SoundMid");
		Assert.Equal (.75f, AudioListener.volume);
		Walk (menu, "Up SoundHigh Right SoundHigh");
		Assert.Equal (1, AudioListener.volume);
		Walk (menu, "Down SoundMid Down SoundLow Down OptionsBack Right Options Down Credits Right CreditsBack Right Credits");
		for (int level = 1; level <= 3; level++) {
			menu = Menu ();
			Walk (menu, "Right LevelBack");
			// Level n needs 4 - n Ups from LevelBack. For level 1 that is three: LevelThree,
			// LevelTwo, LevelOne. Walk does not check these frames.
			for (int up = level; up <= 3; up++)
				Frame ("Up");
			// The Right press must end the scene in that same frame, with loadedLevel set to the
			// chosen level.
			Assert.True (Frame ("Right"));
			Assert.Equal (level, Application.loadedLevel);
		}
	}

	// Up on Play and Down on Credits do nothing.
	[Fact]
	public void Menu_EndsHold () {
		// Up on Play leaves Play selected, and a second Down on Credits leaves Credits selected.
		Walk (Menu (), "Up Play Down Options Down Credits Down Credits");
	}

	[Fact]
	public void MenuPanels_AreFoundAtStart () {
		Menu ();
		var panels = GameObject.Find ("Main Camera").GetComponent<MainMenuScript> ();
		// Each panel field must hold the very object that GameObject.Find returns by that name.
		Assert.Same (GameObject.Find ("MainMenu"), panels.mainMenu);
		Assert.Same (GameObject.Find ("LevelSelect"), panels.levelSelect);
		Assert.Same (GameObject.Find ("Options"), panels.options);
		Assert.Same (GameObject.Find ("Credits"), panels.credits);
	}

	[Fact]
	public void LoadSceneButton_LoadsItsScene () {
		// The scene is emptied without building one, so only the button exists. Frame returns true
		// only if LoadNewScene asked for a load.
		Engine.Clear ();
		new GameObject ("Button").AddComponent<LoadSceneButton> ().LoadNewScene (3);
		Assert.True (Frame ());
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void Player_RunsJumpsAndSwings () {
		var player = Level ();
		var anim = player.GetComponent<Animator> ();
		Assert.Equal (.2f, player.transform.position.x, 4);
		Assert.True (anim.GetBool ("grounded"));
		Frame ("Up");
		// The stub Rigidbody2D simulates no gravity, so the jump's velocity is read exactly as the
		// scripts set it.
		Assert.Equal (30, player.GetComponent<Rigidbody2D> ().velocity.y);
		Frame ("Right");
		var slash = GameObject.Find ("Slash").transform.position;
		Assert.Equal (player.transform.position + new Vector3 (1, 1, -1), slash);
		Assert.True (anim.GetBool ("attack"));
		// Lifting the player off the ground while the velocity is still positive should show
		// rising. The downward velocity set below should clear it.
		player.transform.position = new Vector3 (2, 10, 0);
		Frame ();
		Assert.False (anim.GetBool ("grounded"));
		Assert.True (anim.GetBool ("rising"));
		player.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, -1);
		Frame ();
		Assert.False (anim.GetBool ("rising"));
	}

	// The sword swings at most once every half second, and Up does nothing in the air.
	[Fact]
	public void Player_SwingCoolsDownAndCannotJumpInTheAir () {
		var player = Level ();
		// Counting from the first swing, the presses at +0.1 s and +0.4 s fail and the one at +0.6
		// s succeeds.
		Assert.True (Swung ());
		Assert.False (Swung ());
		Frames (2);
		Assert.False (Swung ());
		Frame ();
		Assert.True (Swung ());
		// At y 4.5 the player is in the air, so Up must leave the vertical velocity at 0.
		player.transform.position = new Vector3 (2, 4.5f, 0);
		Frame ("Up");
		Assert.Equal (0, player.GetComponent<Rigidbody2D> ().velocity.y);
	}

	[Fact]
	public void Player_DiesOnceThenFadesAndReturnsToTheMenu () {
		var player = Level ();
		var movement = player.GetComponent<PlayerMovement> ();
		// Three hits use up all three hearts. The fourth hit below must not make a second Skull.
		Frame ("LeftBracket");
		Frame ("LeftBracket");
		Frame ("LeftBracket");
		Assert.False (movement.running);
		Assert.True (player.GetComponent<Animator> ().GetBool ("dead"));
		Assert.Equal (player.transform.position + new Vector3 (0, 0, -2), GameObject.Find ("Skull").transform.position);
		Frame ("LeftBracket");
		Assert.Equal (1, Count ("Skull"));
		var x = player.transform.position.x;
		AudioListener.volume = 1;
		Frame ();
		Assert.Equal (x, player.transform.position.x);
		// One frame after death moves the volume from 1 to 0.99, and the player stays still.
		Assert.Equal (.99f, AudioListener.volume, 4);
		Assert.True (Frame ("Right"));
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void Player_WinsAtTheFinishAndStops () {
		var player = Level ();
		// Receiver counts the Win calls that reach the Finish object.
		var finish = GameObject.Find ("Finish").AddComponent<Receiver> ();
		RunTo (29.2f);
		Assert.False (player.GetComponent<PlayerMovement> ().running);
		Assert.Equal (1, finish.wins);
		Frame ();
		Assert.Equal (29.2f, player.transform.position.x, 4);
	}

	// A trigger ignores a collider with another tag.
	[Fact]
	public void Trigger_IgnoresOtherTags () {
		Level ();
		var finish = GameObject.Find ("Finish").AddComponent<Receiver> ();
		// Neither standing at 27.4 nor swinging there may count as a win, and the player keeps
		// running.
		RunTo (27.4f);
		Frame ("Right");
		Assert.Equal (0, finish.wins);
		Assert.True (Player ().GetComponent<PlayerMovement> ().running);
	}

	class Receiver : MonoBehaviour {
		public int wins;
		/// <summary>
		/// Send looks up non-public methods too, so this private Win is reached.
		/// </summary>
		void Win () { wins++; }
	}

	// The hearts shown, as 1 for a shown heart and 0 for a hidden one.
	static string Hearts () {
		// First is used instead of GameObject.Find because Find skips hidden hearts. For example,
		// "110" means Heart3 is hidden.
		return string.Concat (new[] { 1, 2, 3 }.Select (i => Engine.objects.First (o => o.name == "Heart" + i).activeSelf ? "1" : "0"));
	}

	[Fact]
	public void Hearts_FollowHealth () {
		var player = Level ();
		var health = player.GetComponent<PlayerHealth> ();
		// Each LeftBracket costs one heart and spawns Blood. Each RightBracket below heals one.
		Frame ("LeftBracket");
		Assert.Equal (2, health.currentHealth);
		Assert.Equal ("110", Hearts ());
		Assert.Equal (1, Count ("Blood"));
		Assert.True (player.GetComponent<Animator> ().GetBool ("hurt"));
		Frame ("LeftBracket");
		Assert.Equal ("100", Hearts ());
		Frame ("LeftBracket");
		Assert.Equal ("000", Hearts ());
		Frame ("RightBracket");
		Frame ("RightBracket");
		Frame ("RightBracket");
		Assert.Equal (3, health.currentHealth);
		Assert.Equal ("111", Hearts ());
	}

	// Healing spawns no blood and stops at three hearts.
	[Fact]
	public void Hearts_HealWithoutBloodUpToThree () {
		var player = Level ();
		Frame ("RightBracket");
		Assert.Equal (3, player.GetComponent<PlayerHealth> ().currentHealth);
		Assert.Equal (0, Count ("Blood"));
		Assert.False (player.GetComponent<Animator> ().GetBool ("hurt"));
		Assert.Equal ("111", Hearts ());
	}

	[Fact]
	public void Points_ShowOnTheLabel () {
		var player = Level ();
		player.GetComponent<PlayerHealth> ().AddPoints (4);
		player.GetComponent<PlayerHealth> ().AddPoints (2);
		Assert.Equal ("Points: 6", GameObject.Find ("Point Text").GetComponent<Text> ().text);
	}

	[Fact]
	public void Pickups_CountOnce () {
		var player = Level ();
		var health = player.GetComponent<PlayerHealth> ();
		// The coin is still there after 14 frames and is taken on the 15th, leaving Gibs. The next
		// three frames must add no point.
		Frames (13);
		Assert.NotNull (GameObject.Find ("Coin"));
		Frame ();
		Assert.Equal (1, health.currentPoints);
		Assert.Null (GameObject.Find ("Coin"));
		Assert.Equal (1, Count ("Gibs"));
		Frames (3);
		Assert.Equal (1, health.currentPoints);
		health.TakeDamage (2);
		RunTo (14.2f);
		Assert.Equal (2, health.currentHealth);
		Assert.Equal (1, Count ("HeartGibs"));
		Assert.Null (GameObject.Find ("Heart"));
	}

	// A heart at full health gives one point instead.
	[Fact]
	public void Pickups_HeartAtFullHealthGivesAPoint () {
		var health = Level ().GetComponent<PlayerHealth> ();
		RunTo (14.2f);
		Assert.Equal (3, health.currentHealth);
		Assert.Equal (1, health.currentPoints);
	}

	[Fact]
	public void Terrain_HurtsAndBreaks () {
		var health = Level ().GetComponent<PlayerHealth> ();
		// Running into the crate at 11.2 costs a heart and breaks it into Gibs at x 12. Crate2
		// below breaks to a swing without costing a heart.
		RunTo (11.2f);
		Assert.Equal (2, health.currentHealth);
		Assert.Null (GameObject.Find ("Crate"));
		Assert.Equal (12, Engine.objects.Last (o => o.name == "Gibs").transform.position.x);
		RunTo (20.6f);
		var before = health.currentHealth;
		Frame ("Right");
		Assert.Null (GameObject.Find ("Crate2"));
		Assert.Equal (22, Engine.objects.Last (o => o.name == "Gibs").transform.position.x);
		Assert.Equal (before, health.currentHealth);
	}

	// An indestructible block still costs a heart, and neither it nor the sword breaks it.
	[Fact]
	public void Terrain_IndestructibleHurtsAndStays () {
		var health = Level ().GetComponent<PlayerHealth> ();
		// A swing at 23.6 leaves the Block standing. Running into it at 24.2 costs a heart, and it
		// is still there two frames later.
		RunTo (23.6f);
		Frame ("Right");
		Assert.NotNull (GameObject.Find ("Block"));
		RunTo (24.2f);
		Assert.Equal (2, health.currentHealth);
		Frames (2);
		Assert.NotNull (GameObject.Find ("Block"));
		Assert.Equal (0, Count ("Gibs"));
	}

	[Fact]
	public void Camera_FollowsThePlayer () {
		var player = Level ();
		var camera = GameObject.Find ("Main Camera").transform.position;
		Assert.Equal (new Vector3 (player.transform.position.x - 5, 8, -5), camera);
		Frame ();
		camera = GameObject.Find ("Main Camera").transform.position;
		// After one frame y is 1 + 7 - 8/5 = 6.4, while x stays 5 behind the player.
		Assert.Equal (new Vector3 (player.transform.position.x - 5, 1 + 7 - 8 / 5f, -5), camera);
	}

	[Fact]
	public void Sign_TurnsIntoAPuffOnW () {
		Level ();
		Frame ("W");
		Assert.Null (GameObject.Find ("Sign"));
		Assert.Equal (new Vector3 (27, 1, 0), GameObject.Find ("Puff").transform.position);
	}

	[Fact]
	public void Puff_IsDestroyedAfterItsTime () {
		Level ();
		Frame ("W");
		// The Puff survives five frames after W and is gone after the sixth. Its removal therefore
		// falls between 0.5 and 0.6 s after the W frame; Step's 1e-6 margin lets float sums reach
		// a due time.
		Frames (5);
		Assert.NotNull (GameObject.Find ("Puff"));
		Frame ();
		Assert.Null (GameObject.Find ("Puff"));
	}

	[Fact]
	public void Blood_FollowsThePlayer () {
		var player = Level ();
		Frame ("LeftBracket");
		Frame ();
		var blood = GameObject.Find ("Blood").transform;
		// The stub Transform stores a child's position relative to its parent, so the Blood keeps
		// the player's x as the player runs.
		Assert.Same (player.transform, blood.parent);
		Frames (3);
		Assert.Equal (player.transform.position.x, blood.position.x, 4);
	}

	[Fact]
	public void DebugPos_LogsXOnce () {
		var log = new StringWriter ();
		var console = System.Console.Out;
		// The stub Debug.Log writes to Console, so redirecting Console.Out captures it. The
		// finally block restores the console for later tests.
		System.Console.SetOut (log);
		try {
			Level ();
			Frame ();
		} finally {
			System.Console.SetOut (console);
		}
		// Over the build and two frames, exactly one line, 30, is logged.
		Assert.Equal ("30" + System.Environment.NewLine, log.ToString ());
	}
}
