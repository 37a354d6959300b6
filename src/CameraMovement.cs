/*
 * Follows the object named "Player" with a fixed x offset and a vertical offset that shrinks as
 * the camera rises. Depth stays fixed at -5.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {

	public GameObject player;
	public float yOffset;
	public float xPosPlayer;
	public float yPosPlayer;
	public float xSpeed = 2;
	public float ySpeed = 1;
	public float xOffset = -5f;

	public float initialOffset = 7f;
	public float offsetDecrease = 5f;


	void Start () {
		player = GameObject.Find ("Player");

		}

		void Update() {
		// With the defaults, the offset is 7 - y/5. At camera y=10 the offset is 5; at y=35 it is
		// 0.
		yOffset = initialOffset - transform.position.y/offsetDecrease;

		xPosPlayer = player.transform.position.x;
		yPosPlayer = player.transform.position.y;

		// Mathf.Lerp clamps its factor to 0..1, so xSpeed 2 acts like 1, and with ySpeed 1 the
		// camera jumps straight to the target each frame.
		transform.position = new Vector3( Mathf.Lerp(transform.position.x, xPosPlayer + xOffset, xSpeed), Mathf.Lerp(transform.position.y, yPosPlayer + yOffset, ySpeed), -5);
		

		
	}
}
