/*
 * Every frame, sends InputReceive to all targets while the named integer preference equals
 * TestForNumber. Otherwise, if CheckFalse is set, it sends InputRemove every frame. A missing
 * preference reads as 0.
 */
using UnityEngine;

public class TestFor_1: MonoBehaviour {

	public GameObject[] ObjectsToActivate;
	public string PlayerPrefToTest;
	public int TestForNumber;
	public bool CheckFalse;

	void Update () {
		if (PlayerPrefs.GetInt (PlayerPrefToTest)  == TestForNumber) {
			for (int a = 0; a < ObjectsToActivate.Length; a++) {
				ObjectsToActivate[a].SendMessage ("InputReceive");
			}
		} else if(CheckFalse) {
			for (int a = 0; a < ObjectsToActivate.Length; a++) {
				ObjectsToActivate[a].SendMessage ("InputRemove");
			}
		}
	}
}
