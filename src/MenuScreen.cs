/*
 * Drives a keyboard-only menu. The chosen button and the panel on show are kept in the enums
 * `selected` and `view`. Up and Down move the choice within a panel's column. Right acts on it: it
 * switches panel, sets master volume or loads a level. Each frame this object eases toward the
 * anchor object of the current view, so changing `view` alone slides the screen. Start must run
 * first, because every button and anchor is looked up there by object name.
 */
using UnityEngine;

public class MenuScreen : MonoBehaviour {

	public CurrentButton selected;
	GameObject play;
	GameObject options;
	GameObject credits;
	GameObject creditsBack;
	GameObject levelOne;
	GameObject levelTwo;
	GameObject levelThree;
	GameObject levelBack;
	GameObject soundHigh;
	GameObject soundMid;
	GameObject soundLow;
	GameObject optionsBack;
	public CurrentView view;
	GameObject menuview;
	GameObject levelview;
	GameObject creditsview;
	GameObject optionsview;
	/// <summary>
	/// Fraction of the remaining distance covered per frame. At 0.5, a gap of 8 units becomes 4,
	/// then 2, then 1 in later frames.
	/// </summary>
	public float   menuSpeed = .5f;
	// Use this for initialization
	void Start () {
		// Play is the starting choice, so its highlight is turned on below to match.
		selected = CurrentButton.Play;
		view = CurrentView.Menu;
		play = GameObject.Find ("Play");
		options = GameObject.Find ("Options");
		credits = GameObject.Find ("Credits");
		creditsBack = GameObject.Find ("CreditsBack"); 
		levelOne = GameObject.Find ("LevelOne");
		levelTwo = GameObject.Find ("LevelTwo");
		levelThree = GameObject.Find ("LevelThree");
		levelBack = GameObject.Find ("LevelBack");
		soundHigh = GameObject.Find ("SoundHigh");
		soundMid = GameObject.Find ("SoundMid");
		soundLow = GameObject.Find ("SoundLow");
		optionsBack = GameObject.Find ("OptionsBack");
		menuview = GameObject.Find ("MainMenu");
		levelview = GameObject.Find ("LevelSelect");
		creditsview = GameObject.Find ("CreditsView");
		optionsview = GameObject.Find ("OptionsView");
		// A button shows as highlighted through its Animator bool "Selected". Every change of
		// choice clears it on the old button and sets it on the new one.
		play.GetComponent<Animator> ().SetBool ("Selected", true);
		// Full volume at start, which is the same value the SoundHigh choice sets.
		AudioListener.volume = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// Only one of these four checks can match, since `view` holds one value, and z is forced
		// to 0.
		if (view == CurrentView.Menu) {
			transform.position = new Vector3 (Mathf.Lerp (transform.position.x, menuview.transform.position.x, menuSpeed), Mathf.Lerp (transform.position.y, menuview.transform.position.y, menuSpeed), 0);
		
				}
		
		if (view == CurrentView.Levels) {
			transform.position = new Vector3 (Mathf.Lerp (transform.position.x, levelview.transform.position.x, menuSpeed), Mathf.Lerp (transform.position.y, levelview.transform.position.y, menuSpeed), 0);
		
				}
		
		if (view == CurrentView.Credits) {
			transform.position = new Vector3 (Mathf.Lerp (transform.position.x, creditsview.transform.position.x, menuSpeed), Mathf.Lerp (transform.position.y, creditsview.transform.position.y, menuSpeed), 0);
		
				}
		
		if (view == CurrentView.Options) {
			transform.position = new Vector3 (Mathf.Lerp (transform.position.x, optionsview.transform.position.x, menuSpeed), Mathf.Lerp (transform.position.y, optionsview.transform.position.y, menuSpeed), 0);
		
				}
		// The checks run in order, and each can change `selected`. They are ordered so a button
		// picked by one check is never matched by a later one in the same press. Options goes to
		// Play before the Credits check can move to Options. Reordering them would skip a step.
		// Play, LevelOne, SoundHigh and the CreditsBack button have no Up move.
		if (Input.GetButtonDown ("Up")) {
			if (selected == CurrentButton.Options) {
				selected = CurrentButton.Play;
				options.GetComponent<Animator> ().SetBool ("Selected", false);
				play.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.Credits) {
				selected = CurrentButton.Options;
				credits.GetComponent<Animator> ().SetBool ("Selected", false);
				options.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.LevelTwo) {
				selected = CurrentButton.LevelOne;
				levelTwo.GetComponent<Animator> ().SetBool ("Selected", false);
				levelOne.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.LevelThree) {
				selected = CurrentButton.LevelTwo;
				levelThree.GetComponent<Animator> ().SetBool ("Selected", false);
				levelTwo.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.LevelBack) {
				selected = CurrentButton.LevelThree;
				levelBack.GetComponent<Animator> ().SetBool ("Selected", false);
				levelThree.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.SoundMid) {
				selected = CurrentButton.SoundHigh;
				soundMid.GetComponent<Animator> ().SetBool ("Selected", false);
				soundHigh.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.SoundLow) {
				selected = CurrentButton.SoundMid;
				soundLow.GetComponent<Animator> ().SetBool ("Selected", false);
				soundMid.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.OptionsBack) {
				selected = CurrentButton.SoundLow;
				optionsBack.GetComponent<Animator> ().SetBool ("Selected", false);
				soundLow.GetComponent<Animator> ().SetBool ("Selected", true);
			}
		}
		
	
		
		
		// The order is reversed here for the same reason. Options to Credits is tested before Play
		// to Options, so one press moves one step. Credits, LevelBack, OptionsBack and CreditsBack
		// have no Down move.
		if (Input.GetButtonDown ("Down")) {
			if (selected == CurrentButton.Options) {
				selected = CurrentButton.Credits;
				options.GetComponent<Animator> ().SetBool ("Selected", false);
				credits.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.Play) {
				selected = CurrentButton.Options;
				play.GetComponent<Animator> ().SetBool ("Selected", false);
				options.GetComponent<Animator> ().SetBool ("Selected", true);

			}
			if (selected == CurrentButton.LevelThree) {
				selected = CurrentButton.LevelBack;
				levelThree.GetComponent<Animator> ().SetBool ("Selected", false);
				levelBack.GetComponent<Animator> ().SetBool ("Selected", true);
				
			}
			if (selected == CurrentButton.LevelTwo) {
				selected = CurrentButton.LevelThree;
				levelTwo.GetComponent<Animator> ().SetBool ("Selected", false);
				levelThree.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.LevelOne) {
				selected = CurrentButton.LevelTwo;
				levelOne.GetComponent<Animator> ().SetBool ("Selected", false);
				levelTwo.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.SoundLow) {
				selected = CurrentButton.OptionsBack;
				soundLow.GetComponent<Animator> ().SetBool ("Selected", false);
				optionsBack.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.SoundMid) {
				selected = CurrentButton.SoundLow;
				soundMid.GetComponent<Animator> ().SetBool ("Selected", false);
				soundLow.GetComponent<Animator> ().SetBool ("Selected", true);
			}
			if (selected == CurrentButton.SoundHigh) {
				selected = CurrentButton.SoundMid;
				soundHigh.GetComponent<Animator> ().SetBool ("Selected", false);
				soundMid.GetComponent<Animator> ().SetBool ("Selected", true);
			}
		}
		
		// An else-if chain, so exactly one action runs per press even when it changes `selected`.
		// Entering a panel picks its back button. Leaving picks the menu button that opened it.
		if (Input.GetButtonDown ("Right")) {
			if (selected == CurrentButton.Play) {
				play.GetComponent<Animator> ().SetBool ("Selected", false);
				levelBack.GetComponent<Animator> ().SetBool ("Selected", true);
				selected = CurrentButton.LevelBack;
				view = CurrentView.Levels;
			} else
			if (selected == CurrentButton.Options) {
				options.GetComponent<Animator> ().SetBool ("Selected", false);
				optionsBack.GetComponent<Animator> ().SetBool ("Selected", true);
				selected = CurrentButton.OptionsBack;
				view = CurrentView.Options;
			} else
			if (selected == CurrentButton.Credits) {
				credits.GetComponent<Animator> ().SetBool ("Selected", false);
				creditsBack.GetComponent<Animator> ().SetBool ("Selected", true);
				selected = CurrentButton.CreditsBack;
				view = CurrentView.Credits;
			} else
			if (selected == CurrentButton.CreditsBack) {
				creditsBack.GetComponent<Animator> ().SetBool ("Selected", false);
				credits.GetComponent<Animator> ().SetBool ("Selected", true);
				selected = CurrentButton.Credits;
				view = CurrentView.Menu;
			} else
			if (selected == CurrentButton.SoundHigh) {
				// The three sound buttons only set AudioListener.volume, giving 1, 0.75 and 0.25.
				// Selection and view stay as they are.
				AudioListener.volume = 1;
			} else
			if (selected == CurrentButton.SoundMid) {
				AudioListener.volume = .75f;
			} else
			if (selected == CurrentButton.SoundLow) {
				AudioListener.volume = .25f;
			} else
			if (selected == CurrentButton.OptionsBack) {
				optionsBack.GetComponent<Animator> ().SetBool ("Selected", false);
				options.GetComponent<Animator> ().SetBool ("Selected", true);
				selected = CurrentButton.Options;
				view = CurrentView.Menu;
			} else
			if (selected == CurrentButton.LevelOne) {
				// Levels are loaded by build index 1 to 3. Index 0 is the one PlayerMovement loads
				// to return to the menu.
				Application.LoadLevel (1);
			} else
			if (selected == CurrentButton.LevelTwo) {
				Application.LoadLevel (2);
			} else
			if (selected == CurrentButton.LevelThree) {
				Application.LoadLevel (3);
			} else
			if (selected == CurrentButton.LevelBack) {
				levelBack.GetComponent<Animator> ().SetBool ("Selected", false);
				play.GetComponent<Animator> ().SetBool ("Selected", true);
				selected = CurrentButton.Play;
				view = CurrentView.Menu;
			}

		}
	}
	/// <summary>
	/// Every value must have a matching branch above. A value with none would leave the selection
	/// stuck.
	/// </summary>
	public enum CurrentButton {Play, Options, Credits, CreditsBack, LevelOne, LevelTwo, LevelThree, LevelBack, SoundHigh, SoundMid, SoundLow, OptionsBack};
	/// <summary>
	/// Each view pairs with an anchor object found in Start: MainMenu, LevelSelect, CreditsView and
	/// OptionsView.
	/// </summary>
	public enum CurrentView {Menu, Levels, Credits, Options};


}
