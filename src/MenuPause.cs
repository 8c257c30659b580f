/*
 * Switches a menu between two layouts. InputReceive hides the Image, Button and child Text of the
 * first list, shows those of the second, and starts a color fade toward PauseColor. InputRemove
 * does the reverse and fades toward UnPauseColor. The fade is driven by flags read in Update and
 * by coroutines that all share one T.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuPause : MonoBehaviour {
	public GameObject[] ButtonsAndTextToDisable;
	public GameObject[] ButtonsAndTextToEnable;
	public GameObject BackgroundFlat;
	public GameObject BackgroundRotating;
	public GameObject Title;
	public Color PauseColor;
	public Color UnPauseColor;
	bool ColorSwapPause;
	bool ColorSwapUnPause;
	float T;

	void InputReceive () {
		ColorSwapPause = true;
		for (int a = 0; a < ButtonsAndTextToDisable.Length; a++) {
			if (ButtonsAndTextToDisable [a].GetComponent<Button> () != null) {
				ButtonsAndTextToDisable [a].GetComponent<Button> ().enabled = false;
			}
			// Every listed object needs an Image component; a Button is optional.
			ButtonsAndTextToDisable [a].GetComponent<Image> ().enabled = false;
			foreach (Text ChildText in ButtonsAndTextToDisable [a].GetComponentsInChildren<Text> ()) {
				if (ButtonsAndTextToDisable [a].GetComponentsInChildren<Text> () != null) {
					ChildText.enabled = false;
				}
			}
		}
		for (int a = 0; a < ButtonsAndTextToEnable.Length; a++) {
			if (ButtonsAndTextToEnable [a].GetComponent<Button> () != null) {
				ButtonsAndTextToEnable [a].GetComponent<Button> ().enabled = true;
			}
			ButtonsAndTextToEnable [a].GetComponent<Image> ().enabled = true;
			foreach (Text ChildText in ButtonsAndTextToEnable [a].GetComponentsInChildren<Text> ()) {
				if (ButtonsAndTextToEnable [a].GetComponentsInChildren<Text> () != null) {
					ChildText.enabled = true;
				}
			}
		}
	}
	
	void InputRemove () {
		ColorSwapUnPause = true;
		for (int a = 0; a < ButtonsAndTextToDisable.Length; a++) {
			if (ButtonsAndTextToDisable [a].GetComponent<Button> () != null) {
				ButtonsAndTextToDisable [a].GetComponent<Button> ().enabled = true;
			}
			ButtonsAndTextToDisable [a].GetComponent<Image> ().enabled = true;
			foreach (Text ChildText in ButtonsAndTextToDisable [a].GetComponentsInChildren<Text> ()) {
				if (ButtonsAndTextToDisable [a].GetComponentsInChildren<Text> () != null) {
					ChildText.enabled = true;
				}
			}
		}
		for (int a = 0; a < ButtonsAndTextToEnable.Length; a++) {
			if (ButtonsAndTextToEnable [a].GetComponent<Button> () != null) {
				ButtonsAndTextToEnable [a].GetComponent<Button> ().enabled = false;
			}
			ButtonsAndTextToEnable [a].GetComponent<Image> ().enabled = false;
			foreach (Text ChildText in ButtonsAndTextToEnable [a].GetComponentsInChildren<Text> ()) {
				if (ButtonsAndTextToEnable [a].GetComponentsInChildren<Text> () != null) {
					ChildText.enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// While a flag is set, each frame starts three more coroutines, one per graphic. All of them
	/// share T, so the fade advances by 0.01 per finished coroutine, not per frame.
	/// </summary>
	void Update () {
		if (ColorSwapPause) {
			StartCoroutine (ColorTransition (PauseColor,BackgroundFlat));
			StartCoroutine (ColorTransition (PauseColor,BackgroundRotating));
			StartCoroutine (ColorTransition (PauseColor,Title));
		}
		if (ColorSwapUnPause) {
			StartCoroutine (ColorTransition (UnPauseColor,BackgroundFlat));
			StartCoroutine (ColorTransition (UnPauseColor,BackgroundRotating));
			StartCoroutine (ColorTransition (UnPauseColor,Title));
		}
	}
	/// <summary>
	/// After 0.1 seconds, this lerps the Image's current color toward the target by the shared T.
	/// Each step therefore moves further, from 0.01 of the remaining gap up to all of it as T nears
	/// 1.
	/// </summary>
	IEnumerator ColorTransition (Color ColorFade, GameObject Background) {
		yield return new WaitForSeconds (0.1f);
		if (T < 1) {
			T += 0.01f;
			Background.GetComponent<Image> ().color = Color.Lerp (Background.GetComponent<Image> ().color, ColorFade, T);
		} else {
			// Both flags are cleared together, so if a pause fade and an unpause fade overlap,
			// both stop once T reaches 1.
			ColorSwapPause = false;
			ColorSwapUnPause = false;
			T = 0;
		}
	}
}
