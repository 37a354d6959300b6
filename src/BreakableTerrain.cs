/*
 * Handles something hit by a trigger collider. A "Player" always takes 1 damage. If the piece is
 * destroyable, the player or a "sword" also spawns the gibs prefab here and destroys the object
 * held in `self`.
 */
using UnityEngine;


public class BreakableTerrain : MonoBehaviour {
	
	public GameObject gibs;
	public GameObject self;
	PlayerHealth PlayerHealth;
public bool destroyable = true;
	private void OnTriggerEnter2D(Collider2D theCollision){
		if (theCollision.tag == "Player") {
			theCollision.GetComponent<PlayerHealth>().TakeDamage(1);
			// Damage happens before this check, so a non-destroyable piece still hurts the player
			// and stays in place.
			if (destroyable) {
				Instantiate(gibs, transform.position, transform.rotation);
				Destroy (self);
			}
		}if(theCollision.tag == "sword" && destroyable){
			
			Instantiate(gibs, transform.position, transform.rotation);
			Destroy (self);
		}
	}
}
