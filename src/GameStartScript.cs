/*
 * Runs on the start screen. When the stored build number differs from BuildNumber, it wipes the
 * saved prefs and seeds a default volume and TestNumber. After five seconds it fades out and loads
 * SceneToLoad[0] or SceneToLoad[1].
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class GameStartScript : MonoBehaviour {
    public Image Black;
    public Animator Anim;
    public float BuildNumber;
    public string[] SceneToLoad;


    void Update()
    {
        if (PlayerPrefs.GetFloat("BuildNumberPref") != BuildNumber)
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("VolumeNumber", 7);
            PlayerPrefs.SetFloat("BuildNumberPref", BuildNumber);
            PlayerPrefs.SetInt("TestNumber", 1);

        }
    }


    void Start()
    {
        // The build check runs first, so an older build's prefs do not choose the scene.
        Update();
        // TestNumber is 1 after a wipe and 0 when unset, so a fresh build or a fresh install goes
        // to SceneToLoad[0]; only a value of 2 or more picks index 1.
        if(PlayerPrefs.GetInt("TestNumber") <= 1)
        {
            PlayerPrefs.SetInt("VolumeNumber", 7);
            StartCoroutine(Fading(SceneToLoad[0]));
        }
        else
        {
            StartCoroutine(Fading(SceneToLoad[1]));
        }
    }

    IEnumerator Fading(string NextScene)
    {
        yield return new WaitForSeconds(5);
        Anim.SetBool("Fade", true);
        // The load depends on the fade animation ending with the overlay alpha at exactly 1.
        yield return new WaitUntil(() => Black.color.a == 1);
        SceneManager.LoadScene(NextScene);
    }
}
