/*
 * Runs the player to the right at a constant speed. The player jumps with Up when near ground and
 * swings with Right after a cooldown. Die and Win stop the run. Once running is false, the audio
 * fades out and Right loads scene 0.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	
	public float runSpeed = 2f;
	public bool grounded;
	float jumpPower = 30f;
	public float swingCooldownSpeed = 2;
	public float xPos;
	private Animator anim;
	public GameObject slash;
	public GameObject debugSlash;
	public GameObject player;
	public bool running = true;

	public float swingCooldown;
	public 	GameObject deathSkull;
	public bool canRun = true;







// Use this for initialization
void Start () 
	{
		anim = GetComponent<Animator>();
		player = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// Casts a 3-unit ray straight down against only the "GroundLayer" layer. The value 1 <<
		// index builds its one-bit layer mask.
		grounded = Physics2D.Raycast(transform.position, -Vector2.up, 3, 1 << LayerMask.NameToLayer("GroundLayer"));

		// Clearing canRun stops the run for good, since this resets running every frame.
		if (canRun == false) {
			running = false;
				}

		if (grounded == true) {
			anim.SetBool ("grounded", true);
			anim.SetTrigger ("jump");
		} else
			anim.SetBool ("grounded", false);


		// Upward or zero vertical speed counts as rising, and any downward speed as falling.
		if (grounded == false) {
			if (player.GetComponent<Rigidbody2D>().velocity.y >= 0) {

						anim.SetBool ("rising", true);
			} if ((player.GetComponent<Rigidbody2D>().velocity.y <0)) {
						anim.SetBool ("rising", false);
			}
		}

		//if we are running, running is clear
		if (running == true) {


			// Jump and swing input are read only inside this block, so a dead or finished player
			// can do neither.
			transform.Translate (Vector3.right * runSpeed * Time.deltaTime);

		
		if (Input.GetButtonDown("Up")) {
			if (grounded) {
					GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0,jumpPower), ForceMode2D.Impulse);
			}						// if grounded, allow jump
					}
		
		
		
		// Right swings the sword; Up jumps only when grounded.
		if (Input.GetButtonDown("Right")) { //if right and swing can swing, swing.
				// Setting the cooldown to 1 locks further swings. At swingCooldownSpeed 2 it
				// drains in 0.5 seconds. The slash spawns one unit right, one up and one nearer
				// the camera.
				if (swingCooldown <=0) {
					Instantiate(slash, transform.position + new Vector3(1,1, -1), transform.rotation);
					anim.SetTrigger("attack");
					swingCooldown = 1;
				}
			}		
				
							}

		if (swingCooldown > 0) {
			swingCooldown = swingCooldown - swingCooldownSpeed*Time.deltaTime;
				}

		// Each frame takes the volume 1% of the way toward 0. Right here reloads scene 0 instead
		// of swinging.
		if (running == false) {
			if (AudioListener.volume >=0) {
				AudioListener.volume = Mathf.Lerp (AudioListener.volume, 0, .01f);
						}
			if (Input.GetButtonDown("Right")) {
				Debug.Log ("RETURN TO MAIN MENU");
				Application.LoadLevel(0) ;}
				}
		
		
		
				}

	/// <summary>
	/// Called by PlayerHealth once health reaches 0. Clearing running turns on the fade and
	/// return-to-menu path in Update.
	/// </summary>
	public void Die() {
		running = false;
		anim.SetBool("running", false);
		anim.SetBool("dead", true);
		Instantiate (deathSkull, transform.position + new Vector3(0,0,-2), transform.rotation);
						}

	public void Win() {
		running = false;
		anim.SetBool("running", false);
	}
	
}
