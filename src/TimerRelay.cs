/*
 * After InputReceive, counts down on a sprite display and, on reaching zero, sends InputReceive to
 * every object in ObjectsToActivate. Each step waits CountDownSpeed frames, shows TimerDigets at
 * the new digit and plays a tick.
 */
using UnityEngine;

public class TimerRelay : MonoBehaviour {

    public GameObject[] ObjectsToActivate;
    public Sprite[] TimerDigets;
    private AudioClip ActivationSound;
    public float CountDownSpeed;
    private float Delay;
    public int CurrentDigit;
    private int TCurrentDigit;
    private bool CountDownOn;

    void Start()
    {
        ActivationSound = Resources.Load("Audio/CountDown") as AudioClip;
        Delay = CountDownSpeed;
        TCurrentDigit = CurrentDigit;
    }

    void Update()
    {
        if(CountDownOn == true)
        {
            CountDown();
        }
    }


    void CountDown()
    {
        if (CurrentDigit > 0)
        {
            if (Delay > 0)
            {
                // Delay falls by one each frame, so a step takes CountDownSpeed plus one frames:
                // 61 frames at a CountDownSpeed of 60.
                Delay--;
            }
            else
            {
                CurrentDigit--;
                Delay = CountDownSpeed;
                if (gameObject.GetComponent<SpriteRenderer>() != null)
                {

                    gameObject.GetComponent<SpriteRenderer>().sprite = TimerDigets[CurrentDigit];
                    GetComponent<AudioSource>().PlayOneShot(ActivationSound, 0.03f * PlayerPrefs.GetInt("VolumeNumber"));
                }


            }
        }
        else
        {
            // Reaching 0 stops the count, so the targets get one InputReceive per countdown.
            CountDownOn = false;
            for (int i = 0; i < ObjectsToActivate.Length; i++)
            {
                ObjectsToActivate[i].SendMessage("InputReceive");
            }
        }
    }

    void InputReceive()
    {
        CountDownOn = true;
        // Each signal restarts the count from the starting digit saved in Start.
        CurrentDigit = TCurrentDigit;
    }
}
