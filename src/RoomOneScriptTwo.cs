/*
 * Relocks the linked RoomOneScript door when the player enters this trigger.
 */
using UnityEngine;

public class RoomOneScriptTwo : MonoBehaviour {
    public RoomOneScript RoomScript;
    



    void OnTriggerEnter2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            RoomScript.LockedBool = true;
        }

    }
    


}
