/*
 * Handles four-digit code entry on a UI keypad. CodeInput shows each digit in the next holder and
 * records whether it matches the code at that position. After the fourth digit, Update plays a
 * correct or incorrect sound, locks input and starts ShowResultThenReset. After 1.5 seconds, on
 * success, that coroutine disables the activator, sends it "ExitKeypad" and sends "InputReceive"
 * to ObjectToActivate, then clears the display and flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Keypad : MonoBehaviour
{
    public GameObject CorrectDot;
    public Sprite CorrectDotSprite;
    Sprite IncorrectDotSprite;

    public GameObject[] DigitHolder;
    public GameObject Camera;
    public KeypadActivator ActivatorReference;
    public GameObject ObjectToActivate;

    public Sprite[] Digit;
    public KeyCode[] Digits;
    public int Code1, Code2, Code3, Code4;
    bool Correct1, Correct2, Correct3, Correct4;

    [HideInInspector]
    public bool CanType = true;

    /// <summary>
    /// CodeInput advances this index, and Update returns it to 0 once it reaches 4.
    /// </summary>
    int CurrentDigitHolder;

    AudioClip CorrectSound, InCorrectSound, TypeSound;
    void Start()
    {
        // The dot's starting sprite is kept so the coroutine can restore it after a correct code.
        IncorrectDotSprite = CorrectDot.GetComponent<Image>().sprite;
        CorrectSound = Resources.Load("Audio/KeypadCorrect") as AudioClip;
        InCorrectSound = Resources.Load("Audio/KeypadIncorrect") as AudioClip;
        TypeSound = Resources.Load("Audio/KeypadType") as AudioClip;
    }

    void Update()
    {
        if(CurrentDigitHolder >= 4)
        {
            StartCoroutine(ShowResultThenReset());
            // CanType stays false until the coroutine finishes, so digits pressed during the
            // 1.5-second result display are ignored.
            CanType = false;
            if(Correct1 && Correct2 && Correct3 && Correct4)
            {
                CorrectDot.GetComponent<Image>().sprite = CorrectDotSprite;
                GetComponent<AudioSource>().PlayOneShot(CorrectSound, 0.045f * PlayerPrefs.GetInt("VolumeNumber"));
            }
            else
                GetComponent<AudioSource>().PlayOneShot(InCorrectSound, 0.045f * PlayerPrefs.GetInt("VolumeNumber"));
            // Resetting here keeps this block from running again next frame and starting a second
            // coroutine.
            CurrentDigitHolder = 0;
        }

    }
    public void CodeInput(int Letter)
    {
        if (CanType)
        {
            DigitHolder[CurrentDigitHolder].GetComponent<Image>().sprite = Digit[Letter];
            GetComponent<AudioSource>().PlayOneShot(TypeSound, 0.045f * PlayerPrefs.GetInt("VolumeNumber"));
            // Each check is tied to one position, so a right digit in the wrong place does not
            // count; code 1,2,3,4 entered as 2,1,3,4 sets only Correct3 and Correct4.
            if (Letter == Code1 && CurrentDigitHolder == 0)
            {
                Correct1 = true;
            }
            if(Letter == Code2 && CurrentDigitHolder == 1)
            {
                Correct2 = true;
            }

            if (Letter == Code3 && CurrentDigitHolder == 2)
            {
                Correct3 = true;
            }

            if (Letter == Code4 && CurrentDigitHolder == 3)
            {
                Correct4 = true;
            }
            CurrentDigitHolder++;
        }
    }

    IEnumerator ShowResultThenReset()
    { yield return new WaitForSeconds(1.5f);
        if(Correct1 && Correct2 && Correct3 && Correct4)
            {
                ActivatorReference.enabled = false;
                ActivatorReference.SendMessage("ExitKeypad");
                ObjectToActivate.SendMessage("InputReceive");
                CorrectDot.GetComponent<Image>().sprite = IncorrectDotSprite;
            }
        // Every holder goes back to the Digit[0] sprite whether or not the code was right.
        DigitHolder[0].GetComponent<Image>().sprite = Digit[0];
        DigitHolder[1].GetComponent<Image>().sprite = Digit[0];
        DigitHolder[2].GetComponent<Image>().sprite = Digit[0];
        DigitHolder[3].GetComponent<Image>().sprite = Digit[0];
        CanType = true;
        Correct1 = false;
        Correct2 = false;
        Correct3 = false;
        Correct4 = false;
    }
}
