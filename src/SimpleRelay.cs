/*
 * Forwards each InputReceive and InputRemove unchanged to every object in ObjectsToActivate, so
 * one signal drives several targets.
 */
using UnityEngine;

public class SimpleRelay : MonoBehaviour {
    
    public GameObject[] ObjectsToActivate;

    void InputReceive()
    {
        for (int i = 0; i < ObjectsToActivate.Length; i++)
        {
            ObjectsToActivate[i].SendMessage("InputReceive");
        }
    }
    void InputRemove()
    {
        for (int i = 0; i < ObjectsToActivate.Length; i++)
        {
            ObjectsToActivate[i].SendMessage("InputRemove");
        }
    }

}
