/*
 * On InputReceive, leaves the menu view. The four menu buttons stop responding, the door collider
 * is switched off, the camera starts following through CameraFollowSimple, and the background fade
 * animation plays.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuLevelSelectRoomScript : MonoBehaviour {
    public Animator Anim;
    public BoxCollider2D WakeUpDoor;
    public GameObject Camera;
    public GameObject Button1;
    public GameObject Button2;
    public GameObject Button3;
    public GameObject Button4;

    
    public void InputReceive()
    {
        Button1.GetComponent<Button>().interactable = false;
        Button2.GetComponent<Button>().interactable = false;
        Button3.GetComponent<Button>().interactable = false;
        Button4.GetComponent<Button>().interactable = false;
        WakeUpDoor.enabled = false;
        Camera.GetComponent<CameraFollowSimple>().enabled = true;
        Anim.Play("Deep background fade in");


    }
}
