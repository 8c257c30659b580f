/*
 * Switches a door between open and closed. InputReceive shows the open sprite on the Cover sorting
 * layer, enables the ceiling and swap-trigger colliders and disables the optional TrueDoor
 * collider; InputRemove reverses each of these. The door sound plays only when the sprite actually
 * changes state, so repeated messages of the same kind stay silent.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour
{
    #region Variables

    public Sprite DoorOpenSprite;
    public Sprite DoorClosedSprite;
    public BoxCollider2D DoorCeiling;
    public BoxCollider2D SwapTrigger;
    public BoxCollider2D TrueDoor;
    AudioClip ActivationSound;
    #endregion

    // Use this for initialization
    void Start()
    {
        ActivationSound = Resources.Load("Audio/DoorOpen") as AudioClip;
    }

    void InputReceive()
    {
        // The current sprite is checked before it is overwritten below; that order is what keeps
        // an already open door quiet.
        if (GetComponent<SpriteRenderer>().sprite == DoorClosedSprite)
        {
            // Volume is 0.04 times VolumeNumber, so a setting of 25 gives 1.0.
            GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.04f * PlayerPrefs.GetInt("VolumeNumber"));
        }

        GetComponent<SpriteRenderer>().sprite = DoorOpenSprite;
        GetComponent<SpriteRenderer>().sortingLayerName = "Cover";
        DoorCeiling.enabled = true;
        SwapTrigger.enabled = true;
        // TrueDoor is optional; when unassigned, only the ceiling and trigger colliders change.
        if (TrueDoor != null)
        {
            TrueDoor.enabled = false;
        }
    }

    void InputRemove()
    {
        if (GetComponent<SpriteRenderer>().sprite == DoorOpenSprite)
        {
            GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.04f * PlayerPrefs.GetInt("VolumeNumber"));
        }

        GetComponent<SpriteRenderer>().sprite = DoorClosedSprite;
        GetComponent<SpriteRenderer>().sortingLayerName = "Default";
        DoorCeiling.enabled = false;
        SwapTrigger.enabled = false;
        if (TrueDoor != null)
        {
            TrueDoor.enabled = true;
        }
    }
}
