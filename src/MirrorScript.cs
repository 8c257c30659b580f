/*
 * Redirects a laser beam. A source calls InputReceive each frame its beam hits the mirror. The
 * mirror then casts along its own Direction, draws the beam and records whether it struck
 * ObjectToActivate. LateUpdate turns those per-frame records into signals and clears them, so the
 * beam and its target stay on only while input keeps arriving.
 */
using UnityEngine;

public class MirrorScript : MonoBehaviour {
    private LineRenderer LR;
    private RaycastHit2D HitInfo;
    public LayerMask LayersToHit;
    private bool IsTriggering;
    public GameObject ObjectToActivate;
    private Vector3 Direction; 
    private bool  IsBeingTriggered;
    public int TrueAngle = 45;

    void Start()
    {
        // Computed only once: an unrotated mirror with TrueAngle 45 casts toward (0.707, 0.707),
        // and rotating the mirror later does not change this.
        Direction = Quaternion.Euler(0.0f, 0.0f, TrueAngle) * transform.right;
        LR = gameObject.GetComponent<LineRenderer>();
        LR.sortingLayerName = "Cover";
    }

    void InputReceive()
    {
        LR.SetPosition(0, transform.position);
        HitInfo = Physics2D.Raycast(transform.position, Direction, 500, LayersToHit);
        IsBeingTriggered = true;

        if (Physics2D.Raycast(transform.position, Direction, 500, LayersToHit))
        {
            if (HitInfo.collider)
            {
                LR.SetPosition(1, HitInfo.point);

                if (ObjectToActivate != null && HitInfo.collider.gameObject == ObjectToActivate)
                {
                    IsTriggering = true;
                }

            }
        }
        else
        {
            // With no hit, the far end is 5000 along Direction from the mirror.
            LR.SetPosition(1, transform.position + Direction * 5000);
        }
    }
    /// <summary>
    /// Empty: the beam goes off in LateUpdate on the first frame without an InputReceive.
    /// </summary>
    void InputRemove()
    {

}
    void LateUpdate()
    {
        if (ObjectToActivate != null)
        {
            if (IsTriggering == true)
            {
                ObjectToActivate.SendMessage("InputReceive");
            }
            if (IsTriggering == false)
            {
                ObjectToActivate.SendMessage("InputRemove");

            }
        }

        if (IsBeingTriggered == true)
        {
            LR.enabled = true;
        }
        else
        {
            LR.enabled = false;
        }
        IsBeingTriggered = false;
        IsTriggering = false;
    }
}
