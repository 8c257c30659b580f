/*
 * Steps the VolumeNumber preference up on InputReceive and down on InputRemove, keeping it within
 * 0 to 10, and displays it as a number sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeScript : MonoBehaviour {
	public Sprite[] NumberSprite;
	public GameObject NumberObject;

	void InputReceive () {
		if (PlayerPrefs.GetInt ("VolumeNumber") < 10) {
			PlayerPrefs.SetInt ("VolumeNumber", PlayerPrefs.GetInt ("VolumeNumber") + 1);
		}
	}

	void InputRemove () {
		if (PlayerPrefs.GetInt ("VolumeNumber") > 0) {
			PlayerPrefs.SetInt ("VolumeNumber", PlayerPrefs.GetInt ("VolumeNumber") - 1);
		}
	}

	void Update () {
		// The sprite is indexed by the volume, so NumberSprite needs 11 sprites, for 0 through 10.
		NumberObject.GetComponent<Image> ().sprite = NumberSprite [PlayerPrefs.GetInt ("VolumeNumber")];
	}
}
