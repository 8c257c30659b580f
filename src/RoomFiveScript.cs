/*
 * Carries a held cube over into this room through the static RoomFiveBool. The instance with
 * NotChild false records whether the CarryingCube pref is above 0. The instance with NotChild true
 * then, if the flag is set, marks the cube controller as carrying, swaps the player to the carry
 * animator and clears the flag, so the recording Start must run first.
 */
using UnityEngine;

public class RoomFiveScript : MonoBehaviour {
    public GameObject Player;
    public RuntimeAnimatorController AnimControlCarry;
    public GameObject CubeControllerObject;
    public bool NotChild;
    [HideInInspector]
    public static bool RoomFiveBool = false;

    void Start () {

        if (NotChild == false)
        {
            RoomFiveBool = false;
            if (PlayerPrefs.GetInt("CarryingCube") > 0)
            {
                RoomFiveBool = true;
            }
        }
        if (RoomFiveBool == true && NotChild == true)
        {
            PlayerPrefs.SetInt("CarryingCube", 1);
            CubeControllerObject.GetComponent<CubeController>().CarryingCube = true;
            Player.GetComponent<Animator>().runtimeAnimatorController = AnimControlCarry;
            RoomFiveBool = false;
        }

    }
    void Update () {
        print(PlayerPrefs.GetInt("CarryingCube"));
    }
}
