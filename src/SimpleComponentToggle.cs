/*
 * Turns every listed Behaviour and SpriteRenderer on for InputReceive and off for InputRemove.
 */
using UnityEngine;

public class SimpleComponentToggle : MonoBehaviour {
    public Behaviour[] ComponentsToToggle;
    public SpriteRenderer[] RenderersToToggle;
    public bool DoOnce;
    private bool DidOnce;
    private bool InputReceiveBool;



    void InputReceive()
    {
        // With DoOnce set, only the first signal of either kind is applied, and every later one is
        // ignored.
        if (DoOnce == true)
        {
            if (DidOnce == false)
            {
                ToggleComponent(ComponentsToToggle, RenderersToToggle, true);
                DidOnce = true;
            }
        }
        else
        {
            // InputReceiveBool is set here, and ToggleComponent sets it back to false whenever
            // either array has an entry, so then each signal is applied; with both arrays empty,
            // only the first call gets through.
            if (InputReceiveBool == false)
            {
                InputReceiveBool = true;
                ToggleComponent(ComponentsToToggle, RenderersToToggle, true);
            }
        }
    }
    void InputRemove()
    {
        if (DoOnce == true)
        {
            if (DidOnce == false)
            {
                ToggleComponent(ComponentsToToggle, RenderersToToggle, false);
                DidOnce = true;
            }
        }
        else
        {
            if (InputReceiveBool == false)
            {
                InputReceiveBool = true;

                ToggleComponent(ComponentsToToggle, RenderersToToggle, false);
            }
        }
    }
    void ToggleComponent(Behaviour[] BeToggle, SpriteRenderer[] SpriteToggle, bool TrueFalse)
    {
        for (int i = 0; i < BeToggle.Length; i++)
        {
            BeToggle[i].enabled = TrueFalse;
            InputReceiveBool = false;
        }

        for (int i = 0; i < SpriteToggle.Length; i++)
        {
            SpriteToggle[i].enabled = TrueFalse;
            InputReceiveBool = false;

        }
    }

}
