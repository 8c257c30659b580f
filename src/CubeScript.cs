/*
 * Tells the CubeController named after the parent plus "Controller" when the player enters or
 * leaves this trigger. Entering counts only while nothing is carried, but leaving always clears
 * InArea.
 */
using UnityEngine;

public class CubeScript : MonoBehaviour
{
    GameObject CubeControllerRef;
    void Start()
    {
        CubeControllerRef = GameObject.Find(this.transform.parent.name + "Controller");
    }
    void OnTriggerEnter2D(Collider2D Other)
    {
        if(Other.gameObject.tag == "Player" && CubeControllerRef != null && PlayerPrefs.GetInt("CarryingCube") == 0)       
        {
            CubeControllerRef.GetComponent<CubeController>().InArea = true;          
        }
    }

    void OnTriggerExit2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player" && CubeControllerRef != null)
        {
            CubeControllerRef.GetComponent<CubeController>().InArea = false;
        }
    }
}
