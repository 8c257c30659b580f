/*
 * Each frame, casts a ray straight down from the player object found by name at Start. When the
 * first hit in the mask is on layer index 9, it moves the camera to the player's x, the hit's y
 * plus YAdd, and ZDistance.
 */
using UnityEngine;

public class CameraFollowSimple : MonoBehaviour
{
    float RaycastLength = 50f;
    GameObject Player;
    Vector2 OriginPoint;
    [HideInInspector]
    public RaycastHit2D HitInfo;
    public float ZDistance = -10;
    public LayerMask mask;
    public float YAdd = 3f;

    void Start()
    {
        Player = GameObject.Find("Billy");
    }

    void Update()
    {
        OriginPoint = new Vector2(Player.transform.position.x, Player.transform.position.y);

        Debug.DrawRay(OriginPoint, Vector3.down * RaycastLength, Color.red);

        // HitInfo is public because the Stairs scripts read which collider lies under the player.
        HitInfo = Physics2D.Raycast(OriginPoint, Vector2.down, RaycastLength, mask.value);

        if (HitInfo && HitInfo.collider.gameObject.layer.Equals(9))
        {
            transform.position = new Vector3(Player.transform.position.x, (HitInfo.point.y) + YAdd, ZDistance);
        }
        
    }
}
