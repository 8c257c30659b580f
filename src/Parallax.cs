/*
 * Shifts this object against the camera's motion to fake depth. Each frame it measures how far the
 * camera moved since the last frame. Horizontally, it translates by that change rounded to tenths,
 * scaled by distanceX and deltaTime. Vertically, it lerps toward a y offset of the change times
 * distanceY, at rate smoothingY. A zero distance turns off that axis.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {

    
    #region
    public Transform cam;
    public float distanceX;
    public float distanceY;
    public float smoothingX = 1;
    public float smoothingY = 1;
    Vector3 previousCamPos;
    #endregion

    void Start()
    {
        previousCamPos = cam.position;
    }

    void Update()
    {
        if (distanceX != 0)
        {
            // Logs the horizontal offset each frame.
            print(Mathf.Round((previousCamPos.x - cam.position.x) * 10) * ((distanceX) / 10));
            // A camera move of -0.23 rounds to -2 tenths, and with distanceX 5 that gives -1.0;
            // moves under 0.05 round to zero.
            float parallaxX = Mathf.Round((previousCamPos.x - cam.position.x) * 10) * ((distanceX) / 10);
            transform.Translate(Vector2.right * -parallaxX * Time.deltaTime);
        }
        if (distanceY != 0)
        {
            float parallaxY = ((previousCamPos.y - cam.position.y) * distanceY);
            Vector3 backGroundYTargetPos = new Vector3(transform.position.x, transform.position.y + parallaxY, transform.position.z);
            transform.position = Vector3.Lerp(transform.position, backGroundYTargetPos, smoothingY * Time.deltaTime);
        }
        // Stored after both axes so the next frame measures only that frame's camera motion.
        previousCamPos = cam.position;
    }
}
