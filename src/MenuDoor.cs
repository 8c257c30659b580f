/*
 * Runs a level exit door. DoorUnlock swaps the locked sprites for unlocked ones and allows entry.
 * With the player in the trigger and the "Interact" pref at 1, Update starts a fade. The fade
 * disables player control, lowers the ambient sound multiplier each frame, and loads NextLevel
 * once the black image is fully opaque.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MenuDoor : MonoBehaviour
{
    public GameObject ScreenU1;
    public GameObject ScreenL1;
    public GameObject UnlockedText, LockedText;
    bool CanEnter, InArea;
    bool IsFading;
    public Image Black;
    public Animator Anim;
    public string NextLevel;
    bool CanLoadLevel;

    IEnumerator Fading()
    {
        Anim.SetBool("Fade", true);
        GameObject.Find("Billy").GetComponent<PlayerController>().enabled = false;
        IsFading = true;
        // Waits for the animator to drive the image alpha to exactly 1; CanLoadLevel then hands
        // the loading to Update.
        yield return new WaitUntil(() => Black.color.a == 1f);
        CanLoadLevel = true;
    }

    void OnTriggerEnter2D(Collider2D Other)
    {
        if(Other.gameObject.tag == "Player")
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

    public void DoorUnlock()
    {LockedText.GetComponent<SpriteRenderer>().enabled = false;
        ScreenL1.GetComponent<SpriteRenderer>().enabled = false;
        ScreenU1.GetComponent<SpriteRenderer>().enabled = true;
        UnlockedText.GetComponent<SpriteRenderer>().enabled = true;
        CanEnter = true;
    }

    void Update()
    {
        // Lowers the multiplier by 0.00008 per frame during the fade, so the total drop depends on
        // how many frames the fade takes.
        if (IsFading)
            GameObject.Find("Ambient Sound").GetComponent<PlaySoundOnAwake>().AudioMultiplier -= 0.00008f;

        if (CanLoadLevel)
            {
                SceneManager.LoadScene(NextLevel);
                CanLoadLevel = false;
            }

        if (InArea && PlayerPrefs.GetInt("Interact") == 1 && CanEnter)
        {
            StartCoroutine(Fading());
        }
    }
}
