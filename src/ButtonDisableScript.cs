/*
 * On enable and on disable, when ActivateOnAwake is set, assigns each listed button's interactable
 * state from a flag that flips after every button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonDisableScript : MonoBehaviour
{
    public bool ActivateOnAwake;
    public Button[] ButtonsToToggle;
    public bool DisableEnableToggle;


    void OnEnable()
    {
        if (ActivateOnAwake)
            foreach (Button I in ButtonsToToggle)
            {
                // For example, with the flag true, three buttons get true, false, true, and the
                // flag is left false for the next call.
                I.interactable = (DisableEnableToggle);
                DisableEnableToggle = !DisableEnableToggle;
            }
    }

    void OnDisable()
    {
        if (ActivateOnAwake)
            foreach (Button I in ButtonsToToggle)
            {
                I.interactable = (DisableEnableToggle);
                DisableEnableToggle = !DisableEnableToggle;
            }
    }
}
