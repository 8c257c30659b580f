/*
 * Moves an elevator between two heights and carries the player with it. InputReceive picks a
 * direction from ToggleUpDown. Update then translates the platform by ElevatorSpeed each frame,
 * enabling both walls, parenting the player and looping the hum until the stop height is passed.
 * At the stop it flips ToggleUpDown, unparents the player, disables the walls and stops the sound,
 * so the next InputReceive goes the other way. GoDown or GoUp stays set after arrival, so the stop
 * branch keeps running every frame until the next call.
 */
using UnityEngine;

public class ElevatorScript : MonoBehaviour
{
    #region Variables
    public bool ToggleUpDown = true;
    bool GoDown;
    bool GoUp;
    public BoxCollider2D Wall1;
    public BoxCollider2D Wall2;
    GameObject player;
    AudioClip ActivationSound;
    public float ElevatorSpeed;
    public float StopHeightDown;
    public float StopHeightUp;
    #endregion
    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Billy");
        ActivationSound = Resources.Load("Audio/ElevatorHum") as AudioClip;
        GetComponent<AudioSource>().clip = ActivationSound;
    }

    /// <summary>
    /// Only sets the direction flags; the motion itself happens in Update, and a second call before
    /// arrival keeps the same direction.
    /// </summary>
    public void InputReceive()
    {
        if (ToggleUpDown == true)
        {
            GoDown = true;
            GoUp = false;
        }
        else
        {
            GoDown = false;
            GoUp = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Volume follows the saved setting each frame: a setting of 10 gives 0.2.
        GetComponent<AudioSource>().volume = 0.02f * PlayerPrefs.GetInt("VolumeNumber");
        if (GoDown == true)
        {
            if (this.transform.position.y > StopHeightDown)
            {
                // The walls are enabled only while the platform is travelling.
                Wall1.enabled = true;
                Wall2.enabled = true;
                // Parenting makes the player ride along with the platform's translation.
                player.transform.SetParent(transform);
                // The movement is not scaled by deltaTime, so ElevatorSpeed is in units per frame.
                this.transform.Translate(Vector2.down * ElevatorSpeed);
                if (GetComponent<AudioSource>().isPlaying == false)
                {
                    GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                // Flipping ToggleUpDown here is what makes the next InputReceive go up.
                ToggleUpDown = false;
                player.transform.parent = null;
                Wall1.enabled = false;
                Wall2.enabled = false;
                if (GetComponent<AudioSource>().isPlaying == true)
                {
                    GetComponent<AudioSource>().Stop();
                }

            }
        }
        if (GoUp == true)
        {
            if (this.transform.position.y < StopHeightUp)
            {
                Wall1.enabled = true;
                Wall2.enabled = true;
                player.transform.SetParent(transform);
                this.transform.Translate(Vector2.up * ElevatorSpeed);
                if (GetComponent<AudioSource>().isPlaying == false)
                {
                    GetComponent<AudioSource>().Play();
                }
            }
            else
            {
                ToggleUpDown = true;
                player.transform.parent = null;
                Wall1.enabled = false;
                Wall2.enabled = false;
                if (GetComponent<AudioSource>().isPlaying == true)
                {
                    GetComponent<AudioSource>().Stop();
                }
            }
        }
    }
}
