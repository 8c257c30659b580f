/*
 * A pressure plate that counts as pressed when the player is within 3 units (if DetectPlayer is
 * set) or when any named cube is within 2 units. Cubes are looked up by name every frame.
 * Distances are measured after the pressed test, so each test uses the previous frame's values. A
 * change to pressed plays a sound and sends InputReceive to every target, and a change to
 * unpressed sends InputRemove. The sprite always shows the current state.
 */
using UnityEngine;

public class FloorButtonScript : MonoBehaviour {
	public Sprite FloorButtonActivated;
	public Sprite FloorButtonUnActivated;
	public bool DetectPlayer = true;
	bool ButtonActivated;
	/// <summary>
	/// This starts false, so the first unpressed frame sends InputRemove once, before any press has
	/// happened.
	/// </summary>
	bool DoOnce;
	AudioClip ActivationSound;
	public GameObject[] ObjectsToActivate;
	[HideInInspector]
	public GameObject Player;
	public string[] CubeName;
	GameObject[] Cube;
	float DistancePlayer;
	float[] DistanceCube;

	/// <summary>
	/// The player and missing cubes start at distance 20 so they cannot press the button before the
	/// first measurement.
	/// </summary>
	void Start () {
		ActivationSound = Resources.Load<AudioClip> ("Audio/FloorButtonPress");
		Player = GameObject.Find ("Billy");
		DistancePlayer = 20;
		Cube = new GameObject[CubeName.Length];
		DistanceCube = new float[CubeName.Length];
		for (int x = 0; x < DistanceCube.Length; x++) {
			DistanceCube [x] = 20;
		}
	}

	/// <summary>
	/// This resets only the sprite; DoOnce keeps its value, so after re-enabling, the next edge is
	/// judged against the old state.
	/// </summary>
	void OnDisable () {
		gameObject.GetComponent<SpriteRenderer> ().sprite = FloorButtonUnActivated;

	}

	void Update () {

		for (int a = 0; a < CubeName.Length; a++) {
			Cube [a] = GameObject.Find (CubeName [a]);
			if (DistancePlayer < 3 && DetectPlayer) {
				ButtonActivated = true;
			} else {
				// The plate is pressed if any cube is under 2 units, because the loop stops at the
				// first match. This test is repeated on every pass of the outer loop and gives the
				// same result each time.
				foreach (float CubeDistance in DistanceCube) {
					if (CubeDistance < 2) {
						ButtonActivated = true;
						break;
					}  else {
						ButtonActivated = false;
					}	
				}
			}
			if (Cube [a] != null) {
				DistanceCube [a] = Vector2.Distance (transform.position, Cube [a].transform.position);
			} else {
				// A missing cube is parked at 10 units, beyond the 2-unit press range, so it
				// cannot hold the plate down.
				DistanceCube [a] = 10;
			}
		}
		// With no cube listed the loop above never runs, so the player is checked here.
		if (CubeName.Length == 0) {
			ButtonActivated = DistancePlayer < 3 && DetectPlayer;
		}

		if (ButtonActivated) {
			if (DoOnce) {
				GetComponent<AudioSource> ().PlayOneShot (ActivationSound, 0.05f * PlayerPrefs.GetInt ("VolumeNumber"));
				for (int a = 0; a < ObjectsToActivate.Length; a++) {
					ObjectsToActivate [a].SendMessage ("InputReceive");
				}
				DoOnce = false;
			}
			gameObject.GetComponent<SpriteRenderer> ().sprite = FloorButtonActivated;
		} else {
			if (!DoOnce) {
				for (int a = 0; a < ObjectsToActivate.Length; a++) {
					ObjectsToActivate [a].SendMessage ("InputRemove");
				}
				DoOnce = true;
			}
			gameObject.GetComponent<SpriteRenderer> ().sprite = FloorButtonUnActivated;
		}
		DistancePlayer = Vector2.Distance (transform.position, Player.transform.position);
	}
}
