/*
 * Handles UI button actions. Each action plays a shared click sound scaled by the VolumeNumber
 * pref, then sends a signal to a target object, quits, opens a link or loads a scene. Scene loads
 * go through Fading: it raises the overlay canvas, starts the fade animation, waits until the
 * overlay is fully opaque, clears the CarryingCube pref and then loads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour {
    public GameObject[] ObjectsToActivate;
    private AudioClip ActivationSound;
    public Image Black;
    public Animator Anim;
    public string[] CustomOutPut;

    void Start()
    {
        ActivationSound = Resources.Load("Audio/ButtonPress") as AudioClip;
    }
    public void LoadNextScene()
    {
        // Volume is 0.04 per VolumeNumber step, so at the default of 7 the click plays at 0.28.
        GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.04f * PlayerPrefs.GetInt("VolumeNumber"));
        StartCoroutine(Fading(PlayerPrefs.GetString("NextLevel")));
    }

    public void LoadScene(string SceneToLoad)
    {
        GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.04f * PlayerPrefs.GetInt("VolumeNumber"));
        StartCoroutine(Fading(SceneToLoad));
    }
    public void ExitButton()
    {
        Application.Quit();
    }
    public void SendOutput(int ObjectNumber)
    {
        ObjectsToActivate[ObjectNumber].SendMessage("InputReceive");
        GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.04f * PlayerPrefs.GetInt("VolumeNumber"));
    }
    public void SendOutputRemove(int ObjectNumber)
    {
        ObjectsToActivate[ObjectNumber].SendMessage("InputRemove");
        GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.04f * PlayerPrefs.GetInt("VolumeNumber"));
    }
    public void SendCustomOutput(int ObjectNumber)
    {
        // CustomOutPut runs parallel to ObjectsToActivate: index 2 sends CustomOutPut[2] to
        // ObjectsToActivate[2], so both arrays need an entry at that index.
        ObjectsToActivate[ObjectNumber].SendMessage(CustomOutPut[ObjectNumber]);
        GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.04f * PlayerPrefs.GetInt("VolumeNumber"));
    }
    public void ResetLevel()
    {
        GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.04f * PlayerPrefs.GetInt("VolumeNumber"));
        StartCoroutine(Fading(SceneManager.GetActiveScene().name));
    }

    IEnumerator Fading(string SceneToLoad)
    {
        // Sorting order 10 puts the black overlay's canvas above canvases with a lower order, so
        // the fade covers the scene.
        Black.GetComponentInParent<Canvas>().sortingOrder = 10;
        Anim.SetBool("Fade", true);
        yield return new WaitUntil(() => Black.color.a == 1);
        // The carried-cube state is cleared before every load, so the next scene starts with no
        // cube marked as carried.
        PlayerPrefs.SetInt("CarryingCube", 0);
        SceneManager.LoadScene(SceneToLoad);
    }

    public void OpenUrl(string UrlToOpen)
    {
        Application.OpenURL(UrlToOpen);
    }
}
