/*
 * Swaps a renderer's sprite. Start stores the original, InputReceive shows SpriteToSwitchTo, and
 * InputRemove restores the stored one.
 */
using UnityEngine;

public class SpriteToggle : MonoBehaviour {
    public Sprite SpriteToSwitchTo;
    private Sprite OldSprite;
    public GameObject RendererToToggle;

    void Start()
    {
        OldSprite = RendererToToggle.GetComponent<SpriteRenderer>().sprite;
    }

    void InputReceive()
    {
        RendererToToggle.GetComponent<SpriteRenderer>().sprite = SpriteToSwitchTo;
    }

    void InputRemove()
    {
        RendererToToggle.GetComponent<SpriteRenderer>().sprite = OldSprite;
    }
}
