using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {
	public int startingHealth = 3;
	public int currentHealth = 3;
	public int currentPoints = 0;
	public GameObject Heart1;
	public GameObject Heart2;
	public GameObject Heart3;
	public GameObject blood;
	public GameObject player;
	public bool dead;

	private Animator anim;                      // Reference to the Animator component.



	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		Heart1 = GameObject.Find ("Heart1");
		Heart2 = GameObject.Find ("Heart2");
		Heart3 = GameObject.Find ("Heart3");
	}
	
	// Update is called once per frame
	void Update () {
		// Bracket keys hurt or heal by one for testing.
		if (Input.GetKeyDown(KeyCode.LeftBracket)) {
			TakeDamage (1);
		}
		if (Input.GetKeyDown(KeyCode.RightBracket)) {
			TakeDamage (-1);
		}
		// The dead flag makes Die run only once after health reaches zero.
		if (currentHealth <=0 && dead == false) {
			player.GetComponent<PlayerMovement>().Die();
			dead = true;
		}


	}
	public void AddPoints (int number) {
		currentPoints = currentPoints + number;
		// The label is found by name on every call; a scene without "Point Text" fails here.
		Text points = GameObject.Find("Point Text").GetComponent<Text>();
		points.text = "Points: " + currentPoints;
	}

	/// <summary>
	/// A negative number heals. Hearts are all hidden and then redrawn from the new health value.
	/// </summary>
	public void TakeDamage (int number) {
		Heart1.SetActive (false);
		Heart2.SetActive (false);
		Heart3.SetActive (false);

		currentHealth = currentHealth - number;
		// Blood and the hurt animation play only for real damage, never for healing.
		if (number>0) {
		Instantiate (blood, transform.position, transform.rotation);
			anim.SetTrigger("hurt");
		}
		if (currentHealth >0) { //if health is over 0
			Heart1.SetActive (true); //turn on 1st heart
			if (currentHealth >1) { //if its over 1st
				Heart2.SetActive (true);//turn on 2nd
				if (currentHealth >2) {//etc.
					Heart3.SetActive (true);
					// Health is capped at 3 only after drawing; the cap is reached only when all
					// three hearts show.
					if (currentHealth >3) {
						currentHealth = 3;//if health is too high, do not let add hearts
					}
				}
			}
		}
	}
}
