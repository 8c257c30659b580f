/*
 * Fades a sprite and up to fifteen linked objects in and out by how close the player is. Each
 * frame it first applies the current alpha to this sprite's material and to each assigned
 * OtherFade renderer. It then changes the alpha by (VisDistance minus distance) / Diffrence and
 * clamps it to 0..1, so the new value shows on the following frame. The change is positive inside
 * VisDistance and negative beyond it.
 */
using UnityEngine;

public class LightingScript : MonoBehaviour
{
    /// <summary>
    /// VisDistance is the distance at which the alpha stops changing.
    /// </summary>
    public float VisDistance;
    float AlphaValue;
    Vector2 Distance;
    /// <summary>
    /// Each step is divided by Diffrence, so larger values make the fade slower.
    /// </summary>
    public float Diffrence = 150f;
    GameObject Player;
    Color textureColor;
    public bool StartBright;

    public bool UseX = true;
    public bool UseY = true;

    public GameObject OtherFade1;
    public GameObject OtherFade2;
    public GameObject OtherFade3;
    public GameObject OtherFade4;
    public GameObject OtherFade5;
    public GameObject OtherFade6;
    public GameObject OtherFade7;

    public GameObject OtherFade8;
    public GameObject OtherFade9;
    public GameObject OtherFade10;
    public GameObject OtherFade11;
    public GameObject OtherFade12;
    public GameObject OtherFade13;
    public GameObject OtherFade14;
    public GameObject OtherFade15;

    // Use this for initialization
    void Start()
    {
        // Starts from the material's own colour; after this only alpha changes.
        textureColor = GetComponent<Renderer>().material.color;
        Player = GameObject.Find("Billy");
        // Without StartBright, the alpha starts at 0.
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
        // Unassigned slots are skipped, so any subset of the fifteen can be used.
        if (OtherFade1 != null)
            OtherFade1.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade2 != null)
            OtherFade2.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade3 != null)
            OtherFade3.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade4 != null)
            OtherFade4.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade5 != null)
            OtherFade5.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade6 != null)
            OtherFade6.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade7 != null)
            OtherFade7.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade8 != null)
            OtherFade8.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade9 != null)
            OtherFade9.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade10 != null)
            OtherFade10.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade11 != null)
            OtherFade11.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade12 != null)
            OtherFade12.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade13 != null)
            OtherFade13.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade14 != null)
            OtherFade14.GetComponent<Renderer>().material.color = textureColor;
        if (OtherFade15 != null)
            OtherFade15.GetComponent<Renderer>().material.color = textureColor;


        // The Vector3 difference is stored in a Vector2, dropping z.
        Distance = transform.position - Player.transform.position;
        // Both flags use straight-line distance, UseX alone uses horizontal distance, and any
        // other combination uses vertical distance.
        if (UseX == true && UseY == true)
        {
            // With VisDistance 5, distance 2 and Diffrence 150, alpha rises 0.02 per frame, about
            // 50 frames from 0 to 1.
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

        // Clamping stops the alpha building up past the limits, so it starts to reverse as soon as
        // the player crosses VisDistance.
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
