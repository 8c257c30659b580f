/*
 * Cycles through the Sprite array, holding each sprite for Delay plus one Update calls, then
 * wrapping back to the first.
 */
using UnityEngine;

public class SpriteFlicker : MonoBehaviour {

    public Sprite[] Sprite;
    int SpriteNumber;
    public float Delay;
    private float TDelay;

    // Use this for initialization
    void Start () {
        TDelay = Delay;

    }
	
	// Update is called once per frame
	void Update () {
        // Sprite must hold at least one element.
        gameObject.GetComponent<SpriteRenderer>().sprite = Sprite[SpriteNumber];
        if (TDelay > 0)
        {
            // Counts frames, not seconds: Delay 2 shows each sprite for 3 frames.
            TDelay -= 1;
        }
        else if (SpriteNumber < (Sprite.Length -1))
        {
            SpriteNumber += 1;
            TDelay = Delay;
        }
        else
        {
            SpriteNumber = 0;
            TDelay = Delay;
        }
	}
}
