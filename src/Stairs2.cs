/*
 * Turns Stair1 on when the camera ray hits this object's collider with "StairsPref" at 1, and off
 * when it hits it otherwise.
 */
using UnityEngine;

public class Stairs2 : MonoBehaviour
{
    public GameObject Camera;
    public PolygonCollider2D Stair1;
    // Update is called once per frame
    void Update()
    {
        // Any other hit leaves Stair1 unchanged.
        if (Camera.GetComponent<CameraFollowSimple>().HitInfo.collider == gameObject.GetComponent<Collider2D>() && PlayerPrefs.GetInt("StairsPref") == 1)
        {
            Stair1.enabled = true;
            
        }
        else if (Camera.GetComponent<CameraFollowSimple>().HitInfo.collider == gameObject.GetComponent<Collider2D>())
        {
            Stair1.enabled = false;
        }
    }
}
