/*
 * Rocks this object back and forth around z. Rotation grows by 0.015 degrees per frame until the
 * rotation's z value reaches MaxVal/10. After two frames at that limit the direction flips, and it
 * shrinks until z falls to MinVal/10.
 */
using UnityEngine;

public class WobbleEffect : MonoBehaviour
{

    #region Variables
    float Rotation;
    public float MaxVal = 1;
    public float MinVal = -1;
    float delay = 2;
    bool Toggle = true;
    #endregion


    // Update is called once per frame
    void Update()
    {
        if (Toggle == true)
        {
            // This compares the quaternion's z component, the sine of half the angle, not degrees:
            // MaxVal 1 gives 0.1, about 11.5 degrees.
            if (transform.rotation.z < (MaxVal / 10))
            {
                Rotation += 0.015f;
            }
            else if (delay > 0)
            {
                delay -= 1;
            }

        }
        else
        {
            if (transform.rotation.z > (MinVal / 10))
            {
                Rotation += -0.015f;
            }
            else if (delay > 0)
            {
                delay -= 1;
            }
        }

        // Delay starts at 2 and counts down only at a limit, so the flip comes on the second frame
        // there.
        if (delay <= 0)
        {
            delay = 2;
            Toggle = !Toggle;
        }
        // Rotation alone sets the angle, replacing any other rotation each frame.
        transform.rotation = Quaternion.Euler(0, 0, Rotation);
    }
}
