/*
 * When a collider whose tag equals `triggeredBy` enters, sends the `triggerType` message to it and
 * to this object.
 */
using UnityEngine;

public class TriggerScript : MonoBehaviour {

	public string triggerType;

	public string triggeredBy;

	
	void OnTriggerEnter2D(Collider2D theCollision) {
		if (theCollision.tag == triggeredBy) {
			// BroadcastMessage also reaches children.
			theCollision.BroadcastMessage(triggerType);
			BroadcastMessage(triggerType);
		}
		
		
	}
}
