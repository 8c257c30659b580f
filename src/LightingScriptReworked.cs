/*
 * Fades a sprite and the objects in the OtherFade array by the player's distance, as
 * LightingScript does with fixed fields. Each frame it applies the current alpha to this sprite
 * and to each array entry's renderer. Then it changes the alpha by (VisDistance minus distance) /
 * Diffrence and clamps it to 0..1. UseX and UseY choose straight-line, horizontal or vertical
 * distance.
 */
using UnityEngine;

public class LightingScriptReworked : MonoBehaviour
{
    public float VisDistance;
    float AlphaValue;
    Vector2 Distance;
    public float Diffrence = 150f;
    GameObject Player;
    Color textureColor;
    public bool StartBright;

    public bool UseX = true;
    public bool UseY = true;

    public GameObject[] OtherFade;


    // Use this for initialization
    void Start()
    {
        textureColor = GetComponent<Renderer>().material.color;
        Player = GameObject.Find("Billy");
        if (StartBright)
        {
            AlphaValue = 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        textureColor.a = this.AlphaValue;
        GetComponent<SpriteRenderer>().material.color = textureColor;

        // Entries are not null-checked, so every slot must hold an object with a Renderer.
        for (int b = 0; b < OtherFade.Length; b++)
        {
            OtherFade[b].GetComponent<Renderer>().material.color = textureColor;
        }

        Distance = transform.position - Player.transform.position;
        if (UseX == true && UseY == true)
        {
            // With VisDistance 5, distance 8 and Diffrence 150, alpha falls 0.02 per frame.
            this.AlphaValue += (VisDistance - (Mathf.Sqrt((Mathf.Pow(Distance.x, 2)) + (Mathf.Pow(Distance.y, 2))))) / this.Diffrence;
        }
        else if (UseX == true)
        {
            this.AlphaValue += (VisDistance - Mathf.Abs(Distance.x)) / this.Diffrence;
        }
        else
        {
            this.AlphaValue += (VisDistance - Mathf.Abs(Distance.y)) / this.Diffrence;
        }

        // The clamp keeps the alpha within 0..1 so it reacts as soon as the distance crosses
        // VisDistance.
        if (AlphaValue > 1)
        {
            AlphaValue = 1;
        }
        else if (AlphaValue < 0)
        {
            AlphaValue = 0;
        }

    }
}
