/*
 * Runs a button that unlocks a door. When the player is inside the trigger and the Interact pref
 * is 1, it sends InputReceive to Door once and shows the unlocked sprites. While LockedBool is
 * true, it sends InputRemove and shows the locked sprites every frame. RoomOneScriptTwo sets
 * LockedBool back to true to relock the door.
 */
using UnityEngine;

public class RoomOneScript : MonoBehaviour {
    public GameObject Locked;
    public GameObject Unlocked;
    public GameObject ScreenL;
    public GameObject ScreenU;
    public GameObject Door;
    public bool LockedBool = true;
    private bool CanPressButton;



    void OnTriggerEnter2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            CanPressButton = true;
        }
    }
    void OnTriggerExit2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            CanPressButton = false;
        }
    }
    void Update()
    {

        if (CanPressButton == true && PlayerPrefs.GetInt("Interact") == 1 && LockedBool == true)
        {
            if(Door != null)
            {
                Door.SendMessage("InputReceive");
            }
            
            // Clearing LockedBool both stops the unlock from repeating and ends the per-frame
            // relock below.
            LockedBool = false;
            Unlocked.GetComponent<SpriteRenderer>().enabled = true;
            Locked.GetComponent<SpriteRenderer>().enabled = false;
            ScreenL.GetComponent<SpriteRenderer>().enabled = false;
            ScreenU.GetComponent<SpriteRenderer>().enabled = true;
        }
        if (LockedBool == true)
        {
            if (Door != null)
            {
                Door.SendMessage("InputRemove");
            }
            Unlocked.GetComponent<SpriteRenderer>().enabled = false;
            Locked.GetComponent<SpriteRenderer>().enabled = true;
            ScreenL.GetComponent<SpriteRenderer>().enabled = true;
            ScreenU.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

       

}
