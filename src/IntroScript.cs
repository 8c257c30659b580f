/*
 * Advances an intro one step per InputReceive. Each step shows the next text, hides the previous
 * one and sets the animator State. After step 5, it hands off to the tutorial or the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroScript : MonoBehaviour {
	private int SceneNumber;
	public GameObject TutorialScene;
	public GameObject MenuScene;
	public GameObject[] IntroText;
	public Animator Anim;

	void InputReceive () {
		SceneNumber++;
		IntroController (SceneNumber);
	}

	void Update () {
	}

	void IntroController (int IntroSceneNumber) {
		// Steps 1 to 5 use IntroText 0 through 5, so six entries are needed. From step 6 on, every
		// call sends again: to the tutorial while TestNumber is 1 or less, and otherwise to the
		// menu.
		if (IntroSceneNumber <= 5) {
			IntroText [IntroSceneNumber].GetComponent<Text> ().enabled = true;
			if (IntroSceneNumber > 0) {
				Anim.SetInteger ("State", IntroSceneNumber);
				IntroText [IntroSceneNumber - 1].GetComponent<Text> ().enabled = false;
			}
		} else {
			if (PlayerPrefs.GetInt ("TestNumber") <= 1) {
				TutorialScene.SendMessage ("InputReceive");
			} else {
				MenuScene.SendMessage ("InputReceive");
			}
		}
	}
}
