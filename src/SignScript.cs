/*
 * Shows a sign image with a camera blur when the player stands in its trigger and presses
 * interact, and hides it on the next press. PlayerController is disabled while the sign is
 * visible, and both branches read and clear the "Interact" pref.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignScript : MonoBehaviour
{
    public Image Sign;
    GameObject Player;
    public Camera CameraVar;
    bool PulseCheck;
    bool InArea;
    // Start is called before the first frame update
    void Start()
    {
        PulseCheck = false;
        Player = GameObject.Find("Billy");
    }

    void OnTriggerEnter2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player")
            {
            InArea = true;
            }
    }

    void OnTriggerExit2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player")
            {
                InArea = false;
            }
    }

    /// <summary>
    /// InputReceive opens the sign without the blur and without consuming Interact.
    /// </summary>
    void InputReceive()
    {
        Player.GetComponent<PlayerController>().enabled = false;
        Sign.GetComponent<Image>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Setting PulseCheck and clearing Interact together stop the close branch below from
        // reacting to the same press in this frame.
        if (InArea && PlayerPrefs.GetInt("Interact") == 1 && !PulseCheck && !Sign.GetComponent<Image>().enabled )
        {
            PulseCheck = true;
            PlayerPrefs.SetInt("Interact", 0);
            Player.GetComponent<PlayerController>().enabled = false;
            Sign.GetComponent<Image>().enabled = true;
            CameraVar.GetComponent<Blur>().enabled = true;
        }


        // Closing needs no InArea check, only a visible sign and a fresh press.
        if (Sign.GetComponent<Image>().enabled && !PulseCheck && PlayerPrefs.GetInt("Interact") == 1)
        {
            PulseCheck = true;
            PlayerPrefs.SetInt("Interact", 0);
            Sign.GetComponent<Image>().enabled = false;
            Player.GetComponent<PlayerController>().enabled = true;
            CameraVar.GetComponent<Blur>().enabled = false;
        }
    }

    void LateUpdate()
    {
        // LateUpdate runs after all Update calls, so PulseCheck is false again at the start of the
        // next frame.
        PulseCheck = false;
    }
}
