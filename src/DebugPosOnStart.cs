using UnityEngine;

public class DebugPosOnStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Logs only the x coordinate, once, when the object starts.
		Debug.Log (transform.position.x);
	}
}
