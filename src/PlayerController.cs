/*
 * Moves the player from on-screen button input. MobileInput and MobileInputRemove set or clear
 * move flags and prefs according to a command string. Each frame, Update applies the flags to the
 * Rigidbody2D along with a constant Gravity force. Facing is taken from horizontal velocity and
 * published in IsMovingRightRef, which LaserScript reads to place a carried cube. Interact and
 * stairs requests reach other scripts through PlayerPrefs.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    [HideInInspector]
    public bool IsMovingLeft;
    [HideInInspector]
    public bool IsMovingRight;
    private bool CanJump;
    public float MoveSpeed;
    public float jumpHeight;
    public float Gravity;
    public bool IsReflection;
    private Rigidbody2D Ridgid;
    public Animator Anim;
    public bool IsMovingRightRef = true;
    private AudioClip ActivationSound;
   

    void OnCollisionEnter2D(Collision2D Other)
    {
        // Only contact with an object tagged Ground re-arms jumping; other collisions leave
        // CanJump as it is.
        if (Other.gameObject.tag == "Ground")
        {
            CanJump = true;
        }
        else
        {


        }
    }
    void Start()
    {
        ActivationSound = Resources.Load("Audio/ButtonPress") as AudioClip;
        Ridgid = GetComponent<Rigidbody2D>();
        
    }
    void FixedUpdate()
    {
        if (IsMovingRightRef == true)
        {
            Anim.SetInteger("Start", 1);
        }
        else
        {
            Anim.SetInteger("Start", 0);
        }
    }
    void Update()
    {
        // The 0.5 dead zone keeps the last facing while the player is nearly still: at an x
        // velocity of 0.3, IsMovingRightRef does not change.
        if(Ridgid.velocity.x > 0.5)
        {
            IsMovingRightRef = true;
        }
        if(Ridgid.velocity.x < -0.5)
        {
            IsMovingRightRef = false;
        }
        if(IsReflection == true)
        {
            print(CanJump);
        }
        Ridgid.AddForce(transform.up * Gravity);
        Animator();




        if (IsMovingRight == true)
        {

            // Only the x velocity is replaced, so falls and jumps keep their vertical speed.
            Ridgid.velocity = new Vector3(MoveSpeed, Ridgid.velocity.y);

        }

        if (IsMovingLeft == true)
        {
            Ridgid.velocity = new Vector3(-MoveSpeed, Ridgid.velocity.y);
        }
    }

    public void MobileInput(string InputType)
    {
        if (InputType == "Right")
        {
            IsMovingRight = true;
            IsMovingLeft = false;
        }
        if (InputType == "Left")
        {
            IsMovingRight = false;
            IsMovingLeft = true;
        }
        if (InputType == "Jump")
        {
            
            if (CanJump == true)
            {
                CanJump = false;
                // CanJump is cleared first, so repeated Jump presses add only one impulse until
                // the next Ground contact.
                Ridgid.AddForce(transform.up * jumpHeight);
            }
        }
        if (InputType == "Interact")
        {
            // Interact is read by RoomOneScript and CubeInteract by LaserScript; LateUpdate clears
            // both again.
            PlayerPrefs.SetInt("Interact", 1);
            PlayerPrefs.SetInt("CubeInteract", 1);
        }
        if (InputType == "Stairs")
        {
            // StairsPref stays at 1 for as long as the Stairs button is held, and
            // MobileInputRemove resets it.
            PlayerPrefs.SetInt("StairsPref", 1);
        }
        
    }
    public void MobileInputRemove(string InputType)
    {
        if (InputType == "Right")
        {
            IsMovingRight = false;
        }
        if (InputType == "Left")
        {
            IsMovingLeft = false;

        }
        if (InputType == "Stairs")
        {
            PlayerPrefs.SetInt("StairsPref", 0);
        }
    }
    /// <summary>
    /// An Interact press counts for one frame: it is cleared after every script has read it, or as soon
    /// as the controller is disabled, since LateUpdate does not run then.
    /// </summary>
    void LateUpdate()
    {
        PlayerPrefs.SetInt("Interact", 0);
        PlayerPrefs.SetInt("CubeInteract", 0);
    }
    void OnDisable()
    {
        LateUpdate();
    }
    public void Animator()
    {

        // State is 1 when moving right, -1 when moving left and 0 when idle.
        if (IsMovingLeft == true || IsMovingRight == true)
        {
            if (IsMovingRight == true)
            {
                Anim.SetInteger("State", 1);
            }
            if (IsMovingLeft == true)
            {
                Anim.SetInteger("State", -1);
            }

        }
        else
        {
            Anim.SetInteger("State", 0);
        }
    }
}
