/*
 * Plays footstep and landing sounds for the player. Steps come from a timer that advances while
 * moving on ground; a landing sound plays when ground is touched after enough airborne time.
 */
using UnityEngine;

public class FootStepPlayer : MonoBehaviour
{
    public AudioClip[] SurfaceSteps, JumpSound;
    public float FootStepSpeed;
    float FootStepTimer, JumpTimer;
    AudioSource Audio;
    bool DidJump;

    void Start()
    {
        Audio = GetComponent<AudioSource>();
    }

    void OnCollisionStay2D(Collision2D Other)
    {
        if (Other.gameObject.tag == "Ground")
        {
            if (GetComponent<PlayerController>().IsMovingRight || GetComponent<PlayerController>().IsMovingLeft)
                if (FootStepTimer < FootStepSpeed)
                    FootStepTimer += 0.1f;
                else
                {
                    Audio.PlayOneShot(SurfaceSteps[Random.Range(0, SurfaceSteps.Length)], 0.015f * PlayerPrefs.GetInt("VolumeNumber"));
                    FootStepTimer = 0;
                }
        }
    }

    void OnCollisionEnter2D(Collision2D Other)
    {
        if (Other.gameObject.tag == "Ground")
        {
            // JumpTimer adds 0.1 per frame once vertical speed passes 6 in either direction, so
            // the landing sound needs about fifteen such frames; short hops land silently.
            if(JumpTimer >= 1.5)
            Audio.PlayOneShot(JumpSound[Random.Range(0, JumpSound.Length)], 0.03f * PlayerPrefs.GetInt("VolumeNumber"));
            DidJump = false;
            JumpTimer = 0;
        }
    }

    void Update()
    {
        if (GetComponent<Rigidbody2D>().velocity.y > 6)
        {
            DidJump = true;
        }
        if (GetComponent<Rigidbody2D>().velocity.y < -6)
            DidJump = true;
        if (DidJump)
            JumpTimer += 0.1f;
    }
}
