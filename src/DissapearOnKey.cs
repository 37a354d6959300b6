/*
 * When KeyPress (W by default) is pressed, spawns KeyDissipate here and destroys the object held
 * in `self`.
 */
using UnityEngine;

public class DissapearOnKey : MonoBehaviour {

		public GameObject KeyDissipate;
		public GameObject self;
		public KeyCode KeyPress = KeyCode.W;
		void Update () {
	
		if (Input.GetKeyDown(KeyPress)){
			Instantiate (KeyDissipate, transform.position, transform.rotation);
			Destroy (self);

							}

	
	}
}
