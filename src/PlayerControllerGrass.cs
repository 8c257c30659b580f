/*
 * A keyboard version of the player controller. D and A set the move flags, and Space jumps when a
 * Ground contact has re-armed CanJump. Update moves the transform directly while adding a constant
 * Gravity force to the Rigidbody2D. Facing is tracked from x velocity with a 0.5 dead zone, and
 * the animator gets the same State and Start values as the button-driven controller.
 */
using UnityEngine;

public class PlayerControllerGrass : MonoBehaviour {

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


    void OnCollisionEnter2D(Collision2D Other)
    {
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
        Ridgid = GetComponent<Rigidbody2D>();

    }
    void Update()
    {
        if (IsMovingRightRef == true)
        {
            // Start is set from the previous frame's facing, because IsMovingRightRef is only
            // updated below.
            Anim.SetInteger("Start", 1);
        }
        else
        {
            Anim.SetInteger("Start", 0);
        }
        if (Ridgid.velocity.x > 0.5)
        {
            IsMovingRightRef = true;
        }
        if (Ridgid.velocity.x < -0.5)
        {
            IsMovingRightRef = false;
        }
        if (IsReflection == true)
        {
            print(CanJump);
        }
        Ridgid.AddForce(transform.up * Gravity);
        Animator();

        if (Input.GetKeyDown(KeyCode.D))
        {
            IsMovingRight = true;
            IsMovingLeft = false;
        }
        else if (Input.GetKeyUp(KeyCode.D))
        {
            IsMovingRight = false;
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            IsMovingRight = false;
            IsMovingLeft = true;
        }

        else if (Input.GetKeyUp(KeyCode.A))
        {
            IsMovingLeft = false;
        }

        if (IsMovingRight == true)
        {

            // Translate moves MoveSpeed units per second: at MoveSpeed 3 and 60 frames per second,
            // that is 0.05 units a frame.
            transform.Translate(Vector2.right * MoveSpeed * Time.deltaTime);

        }

        if (IsMovingLeft == true)
        {
            transform.Translate(Vector2.right * -MoveSpeed * Time.deltaTime);

        }
        if ((IsMovingLeft == false && IsMovingRight == false))
        {
            // With no key held, x velocity is zeroed, so physics pushes do not leave the player
            // sliding.
            Ridgid.velocity = new Vector3(0.0f, Ridgid.velocity.y);
        }


        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (CanJump == true)
            {
                CanJump = false;
                Ridgid.AddForce(transform.up * jumpHeight);
            }
        }
    }
    public void Animator()
    {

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
