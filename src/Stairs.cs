/*
 * Enables Stair1 and the optional Stair2 while the camera's downward ray hits one of them, or hits
 * this object's collider with "StairsPref" at 1; otherwise it disables them.
 */
using UnityEngine;

public class Stairs : MonoBehaviour
{
    public PolygonCollider2D Stair1;
    public PolygonCollider2D Stair2;
    public GameObject Camera;

    void Update()
    {
        // && binds tighter than ||, so the pref check applies only to this object's collider, and
        // Stair2 is compared only when assigned.
        if (Camera.GetComponent<CameraFollowSimple>().HitInfo.collider == gameObject.GetComponent<Collider2D>() && PlayerPrefs.GetInt("StairsPref") == 1 || Camera.GetComponent<CameraFollowSimple>().HitInfo.collider == Stair1 || Stair2 != null && Camera.GetComponent<CameraFollowSimple>().HitInfo.collider == Stair2)
        {
            Stair1.enabled = true;
            if(Stair2 != null)
                Stair2.enabled = true;
        }
        else
        {
            Stair1.enabled = false;
            if(Stair2 != null)
                Stair2.enabled = false;
        }
    }
}
