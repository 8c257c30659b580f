/*
 * A press button. While a Player-tagged collider is inside this object's 2D trigger and the
 * Interact preference is 1, it plays a press sound and sends InputReceive to every target. It does
 * this on every frame that both stay true.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public GameObject[] ObjectToActivate;
	AudioClip ActivationSound;
	bool InArea;

	void Start () {
		ActivationSound = Resources.Load<AudioClip> ("Audio/ButtonPress");
	}

	void OnTriggerEnter2D (Collider2D Other) {
		if (Other.gameObject.tag == "Player") {
			InArea = true;
		}
	}

	void OnTriggerExit2D (Collider2D Other) {
		if (Other.gameObject.tag == "Player") {
			InArea = false;
		}
	}

	void Update () {
		if (InArea && PlayerPrefs.GetInt ("Interact") == 1) {
			// The volume is 0.05 times the VolumeNumber preference, so a volume setting of 10
			// plays at 0.5.
			GetComponent<AudioSource> ().PlayOneShot (ActivationSound, 0.05f * PlayerPrefs.GetInt ("VolumeNumber"));
			for (int a = 0; a < ObjectToActivate.Length; a++) {
				ObjectToActivate [a].SendMessage ("InputReceive");
			}
		}
	}
}
