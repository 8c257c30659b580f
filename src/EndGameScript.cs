/*
 * When anything enters its trigger, pushes the player along this object's up axis. From then on,
 * each frame it disables player control and animation, shows the fall sprite and tips the player
 * over. RotatePlayer turns the player by -4.9 degrees and shifts it right for at most 18 frames,
 * about 88 degrees in total.
 */
using UnityEngine;

public class EndGameScript : MonoBehaviour {

    #region Variables
    /// <summary>
    /// Counts the remaining tipping frames and never resets, so the fall plays once.
    /// </summary>
    int StepsToRotate = 18;
    GameObject Player;
    bool InArea;
    public Sprite FallSprite;
    #endregion

    // Use this for initialization
    void Start () {
        Player = GameObject.Find("Billy");
	}

    void OnTriggerEnter2D()
    {
        InArea = true;
        // The push is five times the up vector, using AddForce's default force mode.
        Player.GetComponent<Rigidbody2D>().AddForce(transform.up * 5);
    }
    void OnTriggerExit2D()
    {
        
    }
    // Update is called once per frame
    void Update () {
        if (InArea == true)
        {
            Player.GetComponent<PlayerController>().enabled = false;
            Player.GetComponent<Animator>().enabled = false;
            Player.GetComponent<SpriteRenderer>().sprite = FallSprite;
            RotatePlayer();
        }
    }
    void RotatePlayer()
    {
        if (StepsToRotate > 0)
        {
            Player.transform.Rotate(Vector3.forward * -4.9f);
            Player.transform.Translate(Vector3.right * 20 * Time.deltaTime);
            StepsToRotate--;
        }

    }
}
