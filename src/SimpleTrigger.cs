/*
 * Sends configurable messages to every target when a Player-tagged collider crosses this 2D
 * trigger. The InputReceive string is sent on entry and the InputRemove string on exit.
 */
using UnityEngine;

public class SimpleTrigger : MonoBehaviour {
	public bool DoOnce;
	bool DidOnce;
	public string InputReceive;
	public string InputRemove;
	public GameObject[] ObjectsToActivate;

	void OnTriggerEnter2D (Collider2D Other) {
		if (Other.gameObject.tag == "Player") {
			if (DoOnce) {
				if (!DidOnce) {
					for (int a = 0; a < ObjectsToActivate.Length; a++) {
						ObjectsToActivate [a].SendMessage (InputReceive);
					}
					DidOnce = true;
				}
			} else {
				for (int a = 0; a < ObjectsToActivate.Length; a++) {
					ObjectsToActivate [a].SendMessage (InputReceive);
				}
			}
		}
	}
	void OnTriggerExit2D (Collider2D Other) {
		if (Other.gameObject.tag == "Player") {
			// DidOnce is shared with entry, so with DoOnce set, only the first entry or exit sends
			// anything. Once the player has entered, exits send nothing.
			if (DoOnce) {
				if (!DidOnce) {
					for (int a = 0; a < ObjectsToActivate.Length; a++) {
						ObjectsToActivate [a].SendMessage (InputRemove);
					}
					DidOnce = true;
				}
			} else {
				for (int a = 0; a < ObjectsToActivate.Length; a++) {
					ObjectsToActivate [a].SendMessage (InputRemove);
				}
			}
		}
	}
}
