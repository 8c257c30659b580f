/*
 * Ends a level once the player is in the exit area, reached either by walking in or by an
 * InputReceive message; if ButtonPress is set, it also needs the saved Interact value to be 1. The
 * Fading coroutine starts the fade animation, disables player control and waits until the Black
 * image is fully opaque. Update then records LevelNumber in TestNumber and loads NextLevel. While
 * the fade runs, the ambient sound multiplier drops slightly each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndLevel : MonoBehaviour {

    #region Variables
    public int LevelNumber;
    bool InArea;
    bool IsFading;
    public Image Black;
    public Animator Anim;
    public string NextLevel;
    public bool ButtonPress;
    bool CanLoadLevel;
    #endregion

    IEnumerator Fading()
    {
        Anim.SetBool("Fade", true);
        GameObject.Find("Billy").GetComponent<PlayerController>().enabled = false;
        IsFading = true;
        // Alpha must reach exactly 1 before CanLoadLevel is set.
        yield return new WaitUntil(() => Black.color.a == 1);
        CanLoadLevel = true;
    }

    void OnTriggerEnter2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            InArea = true;
        }
    }
    void OnTriggerExit2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            InArea = false;
        }
    }

    void InputReceive()
    {
        InArea = true;
    }

    void Update()
    {

        if (IsFading == true)
        {
            // The multiplier falls by 0.00008 per frame, not per second.
            GameObject.Find("Ambient Sound").GetComponent<PlaySoundOnAwake>().AudioMultiplier -= 0.00008f;
        }
        if (CanLoadLevel == true)
        {
            // TestNumber is only ever raised: a stored 5 with LevelNumber 3 stays at 5.
            if (PlayerPrefs.GetInt("TestNumber") < LevelNumber)
            {
                PlayerPrefs.SetInt("TestNumber", LevelNumber);
            }
            SceneManager.LoadScene(NextLevel);
            // Cleared after LoadScene so this flag requests one load.
            CanLoadLevel = false;
        }

        if (InArea == true)
        {
            if (ButtonPress == true && PlayerPrefs.GetInt("Interact") == 1)
            {
                StartCoroutine(Fading());
                // Stores "Room " plus LevelNumber minus 1, so level 4 saves "Room 3".
                PlayerPrefs.SetString("NextLevel", "Room " + (LevelNumber - 1));
            }
            if (ButtonPress == false)
            {
                StartCoroutine(Fading());
                PlayerPrefs.SetString("NextLevel", "Room " + (LevelNumber - 1));
            }
        }

    }
}
