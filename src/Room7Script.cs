/*
 * On InputReceive, spawns ObjectsToInstantiate[0] here, named TCubeName, with its child Cube
 * renamed TCubeName plus s. After Delay seconds it drops a copy of ObjectsToInstantiate[1] every
 * TDelay seconds, each at a random z rotation.
 */
using UnityEngine;
using System.Collections;

public class Room7Script : MonoBehaviour
{
    public float Delay;
    public float TDelay;
    public string TCubeName;
    private int CurrentCubeNumber = 1;
    public GameObject[] ObjectsToInstantiate;

    void InputReceive()
    {
        StartCoroutine(DropCubes());
    }

    IEnumerator DropCubes()
    {

        GameObject TCubeRef = Instantiate(ObjectsToInstantiate[0], gameObject.transform.position, Quaternion.identity);
        TCubeRef.name = TCubeName;
        TCubeRef.transform.Find("Cube").name = TCubeName + "s";
        yield return new WaitForSeconds(Delay);

        // CurrentCubeNumber runs from 1 to 19, naming cubes Cube1 to Cube19; it is never reset, so
        // once it reaches 20 a later signal spawns only the first object.
        while(CurrentCubeNumber < 20)
        {
            GameObject ObjectsToInstantiateRef = Instantiate(ObjectsToInstantiate[1], gameObject.transform.position, Quaternion.AngleAxis(Random.Range(0f, 360f), Vector3.forward));
            ObjectsToInstantiateRef.name = "Cube" + CurrentCubeNumber;

            CurrentCubeNumber++;



            yield return new WaitForSeconds(TDelay);

        }
    }
}
