/*
 * On InputReceive, sets the linked elevator's ElevatorSpeed to FloatToggleNumber.
 */
using UnityEngine;

public class FloatToggle : MonoBehaviour
{
    public GameObject Elevator;
    public float FloatToggleNumber;

    void InputReceive()
    {
        Elevator.GetComponent<ElevatorScript>().ElevatorSpeed = FloatToggleNumber;
    }
}
