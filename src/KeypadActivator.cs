/*
 * Opens a keypad view while the player is inside this 2D trigger. When the Interact preference is
 * 1, it disables player control, enables the Keypad, hides the reset, hints, pause and mobile
 * canvases, blurs the camera and shows the keypad canvas. Pressing Escape inside the trigger
 * undoes each of these steps.
 */
using UnityEngine;

public class KeypadActivator : MonoBehaviour {
	public GameObject CameraVar;
	public GameObject Canvas;
	public GameObject KeyPadObject;
	GameObject Player;
	public GameObject Reset;
	public GameObject Pause;
	public GameObject Hints;
	public GameObject Mobile;
	bool InArea;

	void OnDisable () {
	}

	void Start () {
		Player = GameObject.Find ("Billy");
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
		// Both checks need InArea, so if the player leaves the trigger without pressing Escape,
		// the keypad view stays open.
		if (InArea) {
			if (PlayerPrefs.GetInt ("Interact") == 1) {
				ActivateKeypad ();
			}
			if (Input.GetKeyDown(KeyCode.Escape)) {
				ExitKeypad ();
			}
		}
	}

	void ActivateKeypad () {
		Player.GetComponent<PlayerController> ().enabled = false;
		KeyPadObject.GetComponent<Keypad> ().enabled = true;
		Reset.GetComponent<Canvas> ().enabled = false;
		Hints.GetComponent<Canvas> ().enabled = false;
		Pause.GetComponent<Canvas> ().enabled = false;
		Mobile.GetComponent<Canvas> ().enabled = false;
		CameraVar.GetComponent<Blur> ().enabled = true;
		Canvas.GetComponent<Canvas> ().enabled = true;
	}

	/// <summary>
	/// This is the exact mirror of ActivateKeypad. Any object toggled in one must be restored in
	/// the other.
	/// </summary>
	void ExitKeypad () {
		Player.GetComponent<PlayerController> ().enabled = true;
		KeyPadObject.GetComponent<Keypad> ().enabled = false;
		Reset.GetComponent<Canvas> ().enabled = true;
		Hints.GetComponent<Canvas> ().enabled = true;
		Pause.GetComponent<Canvas> ().enabled = true;
		Mobile.GetComponent<Canvas> ().enabled = true;
		CameraVar.GetComponent<Blur> ().enabled = false;
		Canvas.GetComponent<Canvas> ().enabled = false;
	}
}
