using UnityEngine;

/// <summary>
/// An AND gate: outputs turn on once NumberOfInputs inputs are active.
/// </summary>
public class MultiRelay : MonoBehaviour {
    public GameObject[] ObjectsToActivate;
    private int CurrentInputNumber;
    public int NumberOfInputs = 1;
    /// <summary>
    /// DoOnce starts false, so the first Update sends InputRemove to every output once.
    /// </summary>
    private bool DoOnce;

    void InputReceive()
    {
        // A repeated signal, such as a lit mirror's every frame, counts no higher than NumberOfInputs.
        if (CurrentInputNumber < NumberOfInputs)
        {
            CurrentInputNumber++;
        }
    }

    void InputRemove()
    {
        CurrentInputNumber--;
    }

    void Update()
    {
        // Extra removals are clamped so the count never stays below zero.
        if (CurrentInputNumber < 0)
        {
            CurrentInputNumber = 0;

        }
        // Outputs fire only on a change, so repeated frames send nothing.
        if (CurrentInputNumber == NumberOfInputs && DoOnce == true)
        {
            for (int i = 0; i < ObjectsToActivate.Length; i++)
            {
                ObjectsToActivate[i].SendMessage("InputReceive");
            }
            DoOnce = false;
        }
        else if (CurrentInputNumber != NumberOfInputs && DoOnce == false)
        {
            for (int i = 0; i < ObjectsToActivate.Length; i++)
            {
                ObjectsToActivate[i].SendMessage("InputRemove");
            }
            DoOnce = true;
        }
    }
}
