/*
 * On menu load, clears the CarryingCube preference and unlocks menu doors, and the prologue from
 * 13 onward, according to the TestNumber preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneManagerScript : MonoBehaviour {
	public GameObject[] MenuDoors;
	public GameObject PrologueLock;
	public GameObject PrologueBtn;

	void Start () {
		PlayerPrefs.SetInt ("CarryingCube", 0);

		if (PlayerPrefs.GetInt ("TestNumber") >= 13) {
			PrologueLock.GetComponent<Image> ().enabled = false;
			PrologueBtn.GetComponent<Button> ().interactable = true;
		}

		// A TestNumber of 3 unlocks MenuDoors 0, 1 and 2, so the array needs at least TestNumber
		// entries.
		for (int a = 0; a < PlayerPrefs.GetInt ("TestNumber"); a++) {
			MenuDoors[a].SendMessage ("DoorUnlock");
		}
	}
}
