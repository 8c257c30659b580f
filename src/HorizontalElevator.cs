/*
 * Moves a platform along its local x between MaxLeft and MaxRight. InputReceive and InputRemove
 * messages alternate the direction on each call, and LeftFirst picks the direction of the first
 * one. While moving it plays a hum loaded at Start. It holds still in the current direction if the
 * player entered its trigger while it travelled that way.
 */
using UnityEngine;

public class HorizontalElevator : MonoBehaviour
{
    public float MaxLeft;
    public float MaxRight;
    public bool LeftFirst;
    AudioClip ActivationSound;

    bool GoLeft;
    bool GoRight;

    public float ElevatorSpeed;
    bool HitPlayerLeft;
    bool HitPlayerRight;

    /// <summary>
    /// True means the next message sends the elevator in the LeftFirst direction; each message
    /// flips it.
    /// </summary>
    bool LeftRightToggle = true;

    // Start is called before the first frame update
    void Start()
    {
        ActivationSound = Resources.Load("Audio/ElevatorHum") as AudioClip;
        GetComponent<AudioSource>().clip = ActivationSound;
    }

    void OnTriggerEnter2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            if (GoLeft)
            {
                HitPlayerLeft = true;
                // Only the current travel direction is blocked, so after a reversal the platform
                // can move away while the player is still inside.
                HitPlayerRight = false; }
            if (GoRight)
            {
                HitPlayerRight = true;
                HitPlayerLeft = false;
            }
        }
    }

    void OnTriggerExit2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            HitPlayerLeft = false;
            HitPlayerRight = false;
        }
    }
    public void InputReceive()
    {
        if (LeftRightToggle)
        {
            if (LeftFirst)
            {
                GoLeft = true;
                GoRight = false;
            }
            else
            {
                GoRight = true;
                GoLeft = false;
            }
        }
        else
        {
            if (LeftFirst)
            {
                GoLeft = false;
                GoRight = true;
            }
            else
            {
                GoRight = false;
                GoLeft = true;
            }

        }
        LeftRightToggle = !LeftRightToggle;
    }
    /// <summary>
    /// Identical to InputReceive, so both messages advance the same alternation; with LeftFirst
    /// true, a receive then a remove gives left, then right.
    /// </summary>
    void InputRemove()
    {
        if (LeftRightToggle)
        {
            if (LeftFirst)
            {
                GoLeft = true;
                GoRight = false;
            }
            else
            {
                GoRight = true;
                GoLeft = false;
            }
        }
        else
        {
            if (LeftFirst)
            {
                GoLeft = false;
                GoRight = true;
            }
            else
            {
                GoRight = false;
                GoLeft = true;
            }

        }
        LeftRightToggle = !LeftRightToggle;
    }

    void Update()
    {
        // Volume is refreshed every frame, so changes to VolumeNumber apply while the hum plays.
        GetComponent<AudioSource>().volume = 0.02f * PlayerPrefs.GetInt("VolumeNumber");
        if (GoLeft)
        {
            if (transform.localPosition.x > MaxLeft && !HitPlayerLeft)
            {
                // ElevatorSpeed is a distance per frame, since Translate is not scaled by time;
                // the last step may pass MaxLeft by less than one step.
                transform.Translate(Vector2.left * ElevatorSpeed);
                if (!GetComponent<AudioSource>().isPlaying)
                GetComponent<AudioSource>().Play();
            }
            else
                if (GetComponent<AudioSource>().isPlaying)
                GetComponent<AudioSource>().Stop();
        }
        if (GoRight)
        {
            if (transform.localPosition.x < MaxRight && !HitPlayerRight)
            {
                transform.Translate(Vector2.right * ElevatorSpeed);
                if (!GetComponent<AudioSource>().isPlaying)
                    GetComponent<AudioSource>().Play();
            }
            else
                if (GetComponent<AudioSource>().isPlaying)
                GetComponent<AudioSource>().Stop();
        }
    }
}
