using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	public GameObject mainMenu;
	public GameObject levelSelect;
	public GameObject options;
	public GameObject credits;

	// Use this for initialization
	void Start () {
		// These lookups depend on exact object names in the scene; a renamed object leaves the
		// field null.
		mainMenu = GameObject.Find ("MainMenu");
		levelSelect = GameObject.Find ("LevelSelect");
		options = GameObject.Find ("Options");
		credits = GameObject.Find ("Credits");

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
