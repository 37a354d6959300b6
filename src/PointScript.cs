/*
 * A pickup that slides toward the "Player" object when within `range`. Within `pickupRange` it
 * spawns gibs and is destroyed. A point adds `value` points. A heart heals `value` health, or
 * gives 1 point when health is already 3 or more.
 */
using UnityEngine;

public class PointScript : MonoBehaviour {
	public GameObject gibs;
	public GameObject heartGibs;
	public GameObject self;
	public float range = 5f;
	public int value = 1;
	public float pickupRange = 1;
	public int currentPoints;
	public GameObject player;
	public bool isHeart;
	PlayerHealth PlayerHealth;
public float speed = 1;
	void Awake () {
		player = GameObject.Find ("Player");
		}
	// Update is called once per frame
	void Update () {
		
		if (Vector3.Distance (transform.position, player.transform.position) <= range) {
			// With the default speed of 1 the pickup jumps to the player's x and y at once, so the
			// pickup test below usually passes in the same frame.
			transform.position = new Vector3(Mathf.Lerp(transform.position.x, player.transform.position.x, speed), Mathf.Lerp(transform.position.y, player.transform.position.y, speed), 0);
		}
		if (Vector3.Distance (transform.position, player.transform.position) <= pickupRange) {
			if (isHeart == false) {
				Instantiate (gibs, transform.position, transform.rotation);
				player.GetComponent<PlayerHealth>().AddPoints(value);
						
			} else {
				Instantiate (heartGibs, transform.position, transform.rotation);
				if (player.GetComponent<PlayerHealth> ().currentHealth >= 3) {
						player.GetComponent<PlayerHealth> ().AddPoints (1);
				} else {
						
						// A negative amount of damage raises health. TakeDamage caps it at 3 and
						// skips the blood effect.
						player.GetComponent<PlayerHealth> ().TakeDamage (-value);

				}
			}
		        Destroy (self);
				}
}
}
