/*
 * Keeps one persistent object across scene loads. When UseTestNumber is set, it writes TestNumber
 * into the TestNumber preference at start and again every frame.
 */
using UnityEngine;

public class SaveManagerScript : MonoBehaviour {

	public static int LevelUnlockNumbe;
	public bool UseTestNumber;
	public int TestNumber;

	private static SaveManagerScript Instance;

	public void save() {
		if (!UseTestNumber) {

		} else {
			PlayerPrefs.SetInt ("TestNumber", TestNumber);
		}
	}

	void Start() {
		if (Instance != null) {
			Destroy (gameObject);
		} else {
			DontDestroyOnLoad(this.gameObject);
			Instance = this;
		}
		save ();
	}
	void Update () {
		save ();
	}
}
