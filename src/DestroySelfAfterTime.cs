/*
 * Each frame asks the engine to destroy `self` once `time` seconds pass.
 */
using UnityEngine;

public class DestroySelfAfterTime : MonoBehaviour {
	public float time;
	public GameObject self;
	void Update () {
	
		Destroy (self, time);
	}
}
