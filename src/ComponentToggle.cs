/*
 * Flips the enabled state of every listed behaviour and sprite renderer when InputReceive or
 * InputRemove arrives. With DoOnce set, only the first of these messages has any effect, which
 * DidOnce records.
 */
using UnityEngine;

public class ComponentToggle : MonoBehaviour
{
    public Behaviour[] ComponentsToToggle;
    public SpriteRenderer[] RenderersToToggle;
    public bool DoOnce;
    bool DidOnce;

    bool InputReceiveBool;
    void InputReceive()
    {
        if (DoOnce)
        {
            if (!DidOnce)
            {
                ToggleComponent(ComponentsToToggle, RenderersToToggle);
                DidOnce = true;
            }
        }
        else
        {
            // InputReceiveBool guards against re-entry, and ToggleComponent clears it again; it
            // stays set only when both arrays are empty.
            if (!InputReceiveBool)
            {
                InputReceiveBool = true;
                ToggleComponent(ComponentsToToggle, RenderersToToggle);

            }
        }
    }

    void InputRemove()
    {
        // Removing input performs the same toggle as receiving it, so a receive followed by a
        // remove flips each component twice, unless DoOnce limits it to once.
        if (DoOnce)
        {
            if (!DidOnce)
            {
                ToggleComponent(ComponentsToToggle, RenderersToToggle);
                DidOnce = true;
            }


        }
        else
        {
            if (!InputReceiveBool)
            {
                InputReceiveBool = true;
                ToggleComponent(ComponentsToToggle, RenderersToToggle);

            }
        }
    }

    /// <summary>
    /// Each element is inverted rather than set to a value, so components that start in different
    /// states stay opposite to one another.
    /// </summary>
    void ToggleComponent(Behaviour[] BeToggle, SpriteRenderer[] SpriteToggle)
    {
        for(int i = 0; i < BeToggle.Length; i++)
        {
            BeToggle[i].enabled = !BeToggle[i].enabled;
            InputReceiveBool = false;
        }
        for (int i = 0; i < SpriteToggle.Length; i++)
        {
            SpriteToggle[i].enabled = !SpriteToggle[i].enabled;
            InputReceiveBool = false;
        }
    }
}
