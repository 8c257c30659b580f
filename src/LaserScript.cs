/*
 * Drives a downward laser that sits on a cube the player can carry. When the player stands in its
 * trigger and presses interact, read from the CubeInteract pref, the laser reparents itself to the
 * player object named Billy and swaps the player's animator. A later press away from the trigger
 * spawns a new cube sprite at the player and moves the laser onto it. Each frame it casts a ray
 * straight down, draws the beam to the hit point and signals hit objects tagged Raycast. An
 * InputReceive signal blocks pickup until InputRemove arrives.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour {
    private LineRenderer LR;
    private GameObject Player;
    public GameObject CubeSprite;
    public LayerMask LayersToHit;
    private RaycastHit2D HitInfo;
    /// <summary>
    /// Set when a pickup or drop has run this frame and cleared in LateUpdate, so one interact
    /// press does at most one of the two.
    /// </summary>
    private bool PulseCheck = true;
    private bool InArea;
    private bool CarryingCube;
    private bool IsAwake = true;
    public RuntimeAnimatorController CubeCarry;
    private RuntimeAnimatorController CubeDropAnim;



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
    void InputReceive()
    {
        IsAwake = false;
    }
    void InputRemove()
    {
        IsAwake = true;
    }
    void Start () {
        PlayerPrefs.SetInt("CarryingCube", 0);
        gameObject.GetComponent<LineRenderer>().sortingLayerName = "Cover";
        Player = GameObject.Find("Billy");
        LR = gameObject.GetComponent<LineRenderer>();
        // The player's current controller is kept so that DropCube can restore it after CubeCarry
        // has been swapped in.
        CubeDropAnim = Player.GetComponent<Animator>().runtimeAnimatorController;
    }

    void OnDisable () {
        GetComponent<LaserScript>().enabled = true;
}
	
    void LateUpdate()
    {
        PulseCheck = false;
    }
	void Update () {

        if(PlayerPrefs.GetInt("CubeInteract") == 1 && InArea == true && PulseCheck == false && IsAwake == true)
        {
            PickUpCube();
            // Pickup clears InArea, which would make the drop test below true in this same frame;
            // setting PulseCheck next blocks that.
            InArea = false;
            PulseCheck = true;
        }
        if (PlayerPrefs.GetInt("CubeInteract") == 1 && InArea == false && CarryingCube == true && PulseCheck == false)
        {
            DropCube();
            PulseCheck = true;
        }
        if(CarryingCube == true)
        {
            CarryingCubeEvent();
        }
        LR.SetPosition(0, transform.position);
        // Rays reach 500 units; when nothing is hit, the beam is instead drawn 5000 units down.
        HitInfo = Physics2D.Raycast(transform.position, Vector2.down, 500, LayersToHit);
        if (Physics2D.Raycast(transform.position, -Vector2.up, 500, LayersToHit))
        {
            if (HitInfo.collider)
            {
                LR.SetPosition(1, HitInfo.point);

                if (HitInfo.collider.gameObject.tag == "Raycast")
                {
                    // Sent every frame the beam rests on the target, so a receiver such as a
                    // mirror stays lit only while the hit lasts.
                    HitInfo.collider.gameObject.SendMessage("InputReceive");

                }

            }
        }
        else
        {
            LR.SetPosition(1, transform.position + Vector3.down * 5000);
        }
    }
    void CarryingCubeEvent()
    {
        if(Player.GetComponent<PlayerController>().IsMovingRightRef == true)
        {
            // The offset flips on x with facing: 0.039 to the right, -0.039 to the left.
            gameObject.transform.localPosition = new Vector2(0.039f, -0.1f);
            Player.GetComponent<Animator>().SetInteger("Start", 1);
        }
        if (Player.GetComponent<PlayerController>().IsMovingRightRef == false)
        {
            gameObject.transform.localPosition = new Vector2(-0.039f, -0.1f);
            Player.GetComponent<Animator>().SetInteger("Start", 0);
        }
    }
    void PickUpCube()
    {
        PlayerPrefs.SetInt("CarryingCube", 1);
        CarryingCube = true;
        Player.GetComponent<Animator>().runtimeAnimatorController = CubeCarry;
        // Destroy takes effect at the end of the frame, and the laser is reparented to the player
        // before then, so only the old cube object is removed.
        Destroy(transform.parent.gameObject);
        gameObject.transform.SetParent(Player.transform);
        gameObject.transform.localPosition = new Vector2(0.039f, -0.1f);
        

    }
    void DropCube()
    {
        PlayerPrefs.SetInt("CarryingCube", 0);
        CarryingCube = false;
        Player.GetComponent<Animator>().runtimeAnimatorController = CubeDropAnim;
        GameObject TCubeSprite = Instantiate(CubeSprite, Player.transform.position, Player.transform.rotation);
        gameObject.transform.SetParent(TCubeSprite.transform);
        gameObject.transform.localPosition = new Vector2(0, 0.0052f);
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }
}
