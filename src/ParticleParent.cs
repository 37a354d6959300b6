/*
 * Makes this object a child of the object named "Player" at start, so it moves with the player.
 */
using UnityEngine;

public class ParticleParent : MonoBehaviour {
	public Transform player;

	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player").transform;
		transform.parent = player;
	
	}
}
