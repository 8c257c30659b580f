/*
 * Switches a screen between its locked and unlocked look. InputReceive shows every UnlockedSprites
 * renderer and hides every LockedSprites renderer, and InputRemove does the reverse. Each listed
 * object needs a SpriteRenderer.
 */
using UnityEngine;

public class LockedScreenScript : MonoBehaviour {
    public GameObject[] UnlockedSprites;
    public GameObject[] LockedSprites;

    void InputReceive()
    {
        for (int i = 0; i < UnlockedSprites.Length; i++)
        {
            UnlockedSprites[i].GetComponent<SpriteRenderer>().enabled = true;
        }
        for (int i = 0; i < LockedSprites.Length; i++)
        {
            LockedSprites[i].GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    void InputRemove()
    {
        for (int i = 0; i < LockedSprites.Length; i++)
        {
            LockedSprites[i].GetComponent<SpriteRenderer>().enabled = true;
        }
        for (int i = 0; i < UnlockedSprites.Length; i++)
        {
            UnlockedSprites[i].GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
