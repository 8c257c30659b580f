/*
 * Opens a room once the TestNumber preference reaches OpenNumber. From then on, every frame, it
 * sends InputReceive, hides its own sprite and shows the door sprites.
 */
using UnityEngine;

public class LockedRoomScript : MonoBehaviour {
	public GameObject ComponentToggleRef;
	public GameObject[] DoorSpriteToggle;
	public int OpenNumber;

	void Update () {
		if (PlayerPrefs.GetInt ("TestNumber") >= OpenNumber) {
			ComponentToggleRef.SendMessage ("InputReceive");
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			for (int a = 0; a < DoorSpriteToggle.Length; a++) {
				DoorSpriteToggle [a].GetComponent<SpriteRenderer> ().enabled = true;
			}
		}
	}
}
