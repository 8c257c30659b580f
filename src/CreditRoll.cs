/*
 * Fades the credits in through the Animator, then scrolls this RectTransform upward until its
 * anchored y reaches CreditStopValue, and then wakes another object. InputReceive starts the
 * sequence. RollCredits waits Delay seconds, moves at Smoothing units per second, pauses one
 * second, then sends InputReceive to ObjectToActivate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreditRoll : MonoBehaviour
{
    #region Variables

    Animator Anim;
    public float CreditStopValue;
    public float Smoothing;
    Vector3 CreditStopVector;
    RectTransform rectTransform;
    public GameObject ObjectToActivate;
    public int Delay;
    #endregion

    void Awake()
    {
        Anim = gameObject.GetComponent<Animator>();
        rectTransform = GetComponent<RectTransform>();
        // The target keeps the starting x, so only y changes during the scroll; CreditStopValue is
        // read once, here.
        CreditStopVector = new Vector3(rectTransform.anchoredPosition.x, CreditStopValue, 0);
    }
    void InputReceive()
    {
        Anim.SetBool("Fade", true);
        StartCoroutine(RollCredits());
    }

    IEnumerator RollCredits()
    {
        yield return new WaitForSeconds(Delay);
        // Zeroing Delay means a later InputReceive starts scrolling without the wait.
        Delay = 0;
        // Ends on anchored y, where MoveTowards stops.
        while (rectTransform.anchoredPosition.y < CreditStopValue)
        {
            // The step is Smoothing times deltaTime: Smoothing 100 at 60 fps moves about 1.67
            // units per frame.
            rectTransform.anchoredPosition = Vector3.MoveTowards(new Vector3(rectTransform.anchoredPosition.x,rectTransform.anchoredPosition.y,0), CreditStopVector, Smoothing * Time.deltaTime);
            yield return null;
        }
        yield return new WaitForSeconds(1);
        ObjectToActivate.SendMessage("InputReceive");

    }

    void Update()
    {
        
    }
}
