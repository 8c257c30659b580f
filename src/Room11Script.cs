/*
 * Flips the gravity of the object named Cube1 according to device orientation. While the
 * gyroscope's gravity y component is above 0.8, its gravityScale is -1; otherwise it is 1. The
 * cube is looked up by name until it is found, and again after it is destroyed.
 */
using UnityEngine;

public class Room11Script : MonoBehaviour {
   
    Gyroscope Gyro;
    GameObject Cube;
    void Start () {
        Gyro = Input.gyro;
        Gyro.enabled = true;
    }
	
	void Update () {
        if (Gyro.gravity.y > 0.8f)
        {
            if(Cube == null)
            {
                Cube = GameObject.Find("Cube1");
            }

            
            if (Cube != null)
            {
                Cube.GetComponent<Rigidbody2D>().gravityScale = -1.0f;
            }

        }
        else
        {
            if (Cube == null)
            {
                Cube = GameObject.Find("Cube1");
            }


            if (Cube != null)
            {
                Cube.GetComponent<Rigidbody2D>().gravityScale = 1.0f;
            }

        }
        
    }
}
