/*
 * Plays an impact clip from Resources on each 2D collision, scaled by the saved volume setting.
 */
using UnityEngine;

public class CollisionSoundPlay : MonoBehaviour {

    AudioClip ActivationSound;
    // Use this for initialization
    void Start () {
        ActivationSound = Resources.Load("Audio/Impact") as AudioClip;
    }

    void OnCollisionEnter2D()
    {
        // A VolumeNumber of 50 gives a volume of 0.5.
        GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.01f*PlayerPrefs.GetInt("VolumeNumber"));
    }
}
